namespace UniversalMigrator.Connectivity.LexWorkplace.Requests;

/// <summary>
/// Paths of the document requests, relative to the shard's API host.
/// </summary>
/// <remarks>
/// The original table is not in this repository and the paths cannot be worked out from the tree;
/// they are left empty.
/// </remarks>
public static class ApiPaths
{
    public const string DocumentFileGetPath = "";

    public const string DocumentFolderGetPath = "";

    public const string DocumentVersionDownloadGetPath = "";

    /// <summary>
    /// The matter and matter tag lists; each gives its own name, as their text is not in this repository.
    /// </summary>
    public const string MatterListPath = nameof(MatterListPath);

    public const string MatterTagListPath = nameof(MatterTagListPath);

    /// <summary>
    /// The document content listing (of the firm, a matter or a folder by its id); it gives its own name, as
    /// its text is not in this repository.
    /// </summary>
    public const string DocumentContentGetPath = nameof(DocumentContentGetPath);

    /// <summary>
    /// One e-mail folder's listing by the folder's id; it gives its own name, as its text is not in this repository.
    /// </summary>
    public const string EmailFolderGetPath = nameof(EmailFolderGetPath);
}
