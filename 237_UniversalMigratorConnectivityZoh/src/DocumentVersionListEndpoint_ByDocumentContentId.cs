/*
 * Builds the GetAllEndpoint path of one document's versions; DocumentContentId 42 gives
 * files/42/versions/.
 */
namespace UniversalMigrator.Connectivity.Zoho;

public class DocumentVersionListEndpoint_ByDocumentContentId : GetAllEndpoint<DocumentVersionJson>
{
    public required string DocumentContentId { get; init; }

    protected override string UriFragment()
        => $"files/{DocumentContentId}/versions/";
}
