/*
 * Supplies the shared launcher instance with its installer address and expected install path, both
 * read lazily from the string table, and reports that path only if it exists.
 */
using System.IO;
using Strings;

namespace UniversalMigrator.Utilities.ManagementStudio
{
    public sealed class Launcher : Utilities.Launcher
    {
        public static Launcher Instance { get; } = new Launcher();
        public override string? GetInstallerUri() => StringTable.GetInstallerUrl();
        public override string? GetInstalledPath()
        {
            string? result = null;
            string filename = StringTable.GetExpectedInstallPath();
            // File.Exists is false for directories and missing files, so either case yields null.
            if (File.Exists(filename))
                result = filename;
            return result;
        }
    }
}
