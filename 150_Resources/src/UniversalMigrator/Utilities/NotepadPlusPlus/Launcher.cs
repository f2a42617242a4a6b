/*
 * Returns the installer address from the string table, and finds the installed path as the first
 * existing DisplayIcon file among uninstaller entries that have the string-table key.
 */
using System.Windows.Registry.Uninstaller;
using System.Linq;
using System.IO;
using Resources;


namespace UniversalMigrator.Utilities.NotepadPlusPlus
{
    public sealed class Launcher : UniversalMigrator.Utilities.Launcher
    {
        public static Launcher Default { get; } = new();

        public override string GetInstallerUri() => StringTable.InstallerUrl();

        public override string GetInstalledPath()
        {
            var applications =
                UninstallerRegistry.All
                    .Select(x => (X: x, Y: x.Get(StringTable.UninstallKeyName())?.DisplayIcon))
                    .Where(x => File.Exists(x.Y))
                    .Select(x => x.Y);
            return applications.FirstOrDefault();
        }
    }
}
