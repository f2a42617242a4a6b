namespace UniversalMigrator.Extract.DocuWare;

internal static class Constants
{
    /// <summary>
    /// The empty text put where a value is missing.
    /// </summary>
    public const string Nothing = "";
}
