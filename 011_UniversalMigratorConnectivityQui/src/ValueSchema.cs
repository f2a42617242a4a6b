namespace UniversalMigrator.Connectivity.Quickbooks;

public static class ValueSchema
{
    /// <summary>
    /// Lower-case "value", unlike the other field names here, which start with a capital letter.
    /// </summary>
    public const string Value = "value"; // For the case when the parsed schema type is array of strings
}
