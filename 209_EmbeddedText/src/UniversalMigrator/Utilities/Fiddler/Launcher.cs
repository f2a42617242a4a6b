/*
 * Supplies this launcher's installer address and installed executable path, taking every fixed
 * string from StringLoader and sharing one instance through Default.
 */
using System.IO;
using System.Windows.Registry.Uninstaller;
using EmbeddedText;
using UniversalMigrator.Utilities;

namespace UniversalMigrator.Utilities.Fiddler
{
    public sealed class Launcher : Utilities.Launcher
    {
        public static Launcher Default { get; } = new Launcher();

        public override string GetInstallerUri()
        {
            return StringLoader.GetInstallerAddress();
        }

        public override string GetInstalledPath()
        {
            // Stays null when the uninstall entry or its install location is missing; otherwise it
            // becomes that folder joined with the executable file name.
            string installedPath = null;
            var installLocation = UninstallerRegistry.Default.Get(StringLoader.GetUninstallerKeyName())?.InstallLocation;
            if (installLocation != null)
            {
                installedPath = Path.Combine(installLocation, StringLoader.GetExecutableFileName());
            }
            return installedPath;
        }
    }
}
