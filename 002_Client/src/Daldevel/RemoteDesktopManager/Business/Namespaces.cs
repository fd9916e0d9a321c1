// Namespaces that the windows name only by a using alias. An empty namespace exists only in the
// compilation that declares it, so they are declared here, beside the windows.
namespace Daldevel.RemoteDesktopManager.Business.Range
{
}

namespace Daldevel.RemoteDesktopManager.Business.UI
{
}

namespace Daldevel.RemoteDesktopManager.Business.Panel
{
}
