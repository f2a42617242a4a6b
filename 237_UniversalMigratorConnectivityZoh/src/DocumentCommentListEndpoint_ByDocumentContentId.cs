/*
 * Builds the GetAllEndpoint path of one document's comments; DocumentContentId 42 gives
 * files/42/comments/.
 */
namespace UniversalMigrator.Connectivity.Zoho;

public class DocumentCommentListEndpoint_ByDocumentContentId : GetAllEndpoint<DocumentCommentJson>
{
    public required string DocumentContentId { get; init; }

    protected override string UriFragment()
        => $"files/{DocumentContentId}/comments/";
}
