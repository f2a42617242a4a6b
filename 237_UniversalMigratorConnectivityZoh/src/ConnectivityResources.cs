namespace UniversalMigrator.Connectivity;

/// <summary>
/// Texts shared by the record printers (see Strings.Resources.Connectivity.Zoho).
/// </summary>
internal static class Resources
{
    /// <summary>The opening brace between a record's type name and its members.</summary>
    public const string OpenBrace = " { ";

    /// <summary>The separator between the base record's members and a derived record's own.</summary>
    public const string UnnamedArgumentBuffer = ", ";
}
