/*
 * Routes GetContentPackageAsync through the inherited InvokeAsync, capturing the document id in a
 * lambda.
 */
namespace UniversalMigrator.Connectivity.LeapDesktop;

public class DocumentVersionEndpointAggregator : EndpointAggregator<IDocumentVersionEndpoint>, IDocumentVersionEndpoint
{
	public Task<ContentPackage> GetContentPackageAsync(string DocumentId)
	{
		return InvokeAsync((IDocumentVersionEndpoint x) => x.GetContentPackageAsync(DocumentId));
	}
}
