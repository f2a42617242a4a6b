/*
 * Points the shared launcher at the VPN client. It gives an installer download address and looks
 * up the installed path in the uninstall registry views: system and user 64-bit first, then
 * 32-bit. It returns nordvpn.exe inside the first non-blank install location, or null.
 */
using System.Windows.Registry.Uninstaller;

namespace UniversalMigrator.Utilities.NordVpn;

public sealed class Launcher : UniversalMigrator.Utilities.Launcher
{
    public static Launcher Default { get; } = new();

    public override String GetInstallerUri() => "https://download.nordvpn.com/windows/latest";
    public override String? GetInstalledPath()
    {
        String? LS = null;
        foreach (var LU in new[] { UninstallerRegistry.System64, UninstallerRegistry.User64, UninstallerRegistry.System32, UninstallerRegistry.User32 })
        {
            var LR = LU.Get("nordvpn")?.InstallLocation;
            if (LR != null && LR.IsNotBlank())
            {
                LS = Path.Combine(LR, "nordvpn.exe");
                break;
            }
        }
        return LS;
    }
}
