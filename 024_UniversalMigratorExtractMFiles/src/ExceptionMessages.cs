namespace UniversalMigrator.Extract.MFiles;

internal static class ExceptionMessages
{
    /// <summary>
    /// Stands in for a missing name or display id.
    /// </summary>
    public const string Unnamed = "Unnamed";
}
