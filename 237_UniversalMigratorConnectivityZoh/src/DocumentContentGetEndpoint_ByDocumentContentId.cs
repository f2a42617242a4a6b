/*
 * Builds the GetEndpoint path of one document content; DocumentContentId 42 gives files/42, with
 * no trailing slash.
 */
namespace UniversalMigrator.Connectivity.Zoho;

public class DocumentContentGetEndpoint_ByDocumentContentId : GetEndpoint<DocumentContentJson>
{
    public required string DocumentContentId { get; init; }

    protected override string UriFragment()
        => $"files/{DocumentContentId}";
}
