namespace UniversalMigrator.Connectivity.LexWorkplace.Requests;

/// <summary>
/// Query fields of the document requests.
/// </summary>
/// <remarks>
/// The original table is not in this repository; each value is the field's name in the camel case the
/// service's JSON uses (e.g. "documentId"), inferred from the constant's name.
/// </remarks>
public static class ApiFields
{
    public const string DocumentIdField = "documentId";

    public const string DocumentVersionIdField = "documentVersionId";

    public const string MatterIdField = "matterId";

    public const string FolderField = "folder";

    /// <summary>
    /// The folder id of the document content listing; it gives its own name, as its text is not in this
    /// repository.
    /// </summary>
    public const string FolderIdField = nameof(FolderIdField);
}
