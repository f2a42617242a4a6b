/*
 * Query endpoint for the versions of one case document, whose page address is built from
 * DocumentId.
 */
namespace UniversalMigrator.Connectivity.CasePeer;

public class CaseDocumentFileVersionEndpoint : QueryEndpoint<CaseDocumentFileVersionJson, string>
{
    public required string DocumentId { get; init; }

    protected override string GetPageUri(ArgRequest Filter)
    {
        var Fragment = EndpointFragments.CaseDocumentFileVersionJson(DocumentId);
        return AbsoluteUri(Fragment, Filter.GetArgs());
    }
}
