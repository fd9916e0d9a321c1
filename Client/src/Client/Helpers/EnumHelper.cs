namespace Client.Helpers
{
    using System;
    using Daldevel.RemoteDesktopManager.Business;
    using Gtk;

    public static class EnumHelper
    {
        public static void PopulateLocalized(ComboBox comboBox, Func<OTPCodeSize, bool> isActive)
        {
            Populate(comboBox, isActive);
        }

        public static void PopulateLocalized(ComboBox comboBox, Func<OTPHashAlgorithm, bool> isActive)
        {
            Populate(comboBox, isActive);
        }

        /// <summary>
        /// Fills the combo with one row per value, its label in column 0 and the value in column 1,
        /// and makes active the row that isActive accepts.
        /// </summary>
        private static void Populate<T>(ComboBox comboBox, Func<T, bool> isActive) where T : struct, Enum
        {
            var model = new ListStore(typeof(string), typeof(object));
            comboBox.Model = model;
            foreach (var value in Enum.GetValues<T>())
            {
                var iter = model.AppendValues(value.ToString(), value);
                if (isActive(value))
                {
                    comboBox.SetActiveIter(iter);
                }
            }
        }
    }
}
