namespace UniversalMigrator.Extract.DocuWare;

/// <summary>
/// Names of the system fields of a document (keys of DocumentFileJson.Fields, matched without regard to case).
/// </summary>
internal static class DocumentFileJsonFieldDbFieldName
{
    public const string Version = "DWVERSION";

    public const string VersionComment = "DWVERSIONCOMMENT";

    public const string Extension = "DWEXTENSION";

    public const string StoreUser = "DWSTOREUSER";

    public const string StoreDate = "DWSTOREDATETIME";

    public const string ModUser = "DWMODUSER";

    public const string ModDate = "DWMODDATETIME";

    public const string ContentUser = "DWCONTENTMODUSER";

    public const string ContentModDate = "DWCONTENTMODDATETIME";

    public const string LastAccessedByUser = "DWLASTACCESSUSER";
}
