namespace UniversalMigrator.Extract.DocuWare;

/// <summary>
/// Texts written into the records as they are, without translation.
/// </summary>
internal static class Untranslated
{
    public const string NotSpecified = "Not Specified";

    public const string RoleGroup = "Role Group";
}
