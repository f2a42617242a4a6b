/*
 * Gives the shared launcher base the installer address for one program, and finds its installed
 * location by scanning uninstall registry entries.
 */
using System.Linq;

namespace UniversalMigrator.Utilities.TeamViewer;

public sealed class Launcher : UniversalMigrator.Utilities.Launcher
{
    public override string GetInstallerUri()
    {
        return global::Resources.StringTable.GetInstallerUrl();
    }
    public override string GetInstalledPath()
    {
        // Returns the first candidate whose InstallLocation names an existing file, or null when
        // none does; a missing subkey yields a null value rather than an error.
        return (from x in from x in System.Windows.Registry.Uninstaller.UninstallerRegistry.All
                          select new global::RegistryEntry<System.Windows.Registry.Uninstaller.UninstallerRegistry, string>(x, x.Get(global::Resources.StringTable.GetRegistryKeyName())?.DisplayIcon)
               where System.IO.File.Exists(x.InstallLocation)
               select x.InstallLocation).FirstOrDefault();
    }
    public static Launcher Default { get; } = new();
}
