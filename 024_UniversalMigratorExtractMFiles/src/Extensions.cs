namespace UniversalMigrator.Extract.MFiles;

internal static class Extensions
{
    /// <summary>
    /// Sets a file's extension off from its name; the vault gives extensions without it.
    /// </summary>
    public const string Delimiter = ".";
}
