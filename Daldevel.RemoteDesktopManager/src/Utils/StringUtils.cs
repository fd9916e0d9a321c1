namespace Daldevel.Utils
{
    using System;
    using System.Security;

    public static class StringUtils
    {
        public static SecureString ToSecureString(string value)
        {
            var secure = new SecureString();
            foreach (var c in value)
            {
                secure.AppendChar(c);
            }

            secure.MakeReadOnly();
            return secure;
        }

        /// <summary>
        /// The Guid that the text holds, or Guid.Empty when it holds none.
        /// </summary>
        public static Guid ToGuid(this string value)
        {
            return Guid.TryParse(value, out var guid) ? guid : Guid.Empty;
        }
    }
}
