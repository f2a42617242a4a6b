/*
 * Lists, page by page, the file entries stored under one parent folder, using the path
 * folders/{ParentFolderId}/files/.
 */
using System.Net.Http;

namespace UniversalMigrator.Connectivity.Zoho;

public class DocumentContentListEndpoint_ByParentFolderId : PageEndpoint<DocumentContentJson>
{
    public required string ParentFolderId { get; init; }

    protected override string UriFragment()
        => $"folders/{ParentFolderId}/files/";
}
