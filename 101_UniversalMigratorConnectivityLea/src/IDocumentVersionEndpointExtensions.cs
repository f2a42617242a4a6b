/*
 * Fetches a document's content package and deserializes its version list, which may be null.
 */
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.DocumentVersions;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public static class IDocumentVersionEndpointExtensions
{
	public static async Task<Document?> ListAsync(this IDocumentVersionEndpoint This, string DocumentId)
		=> (await This.GetContentPackageAsync(DocumentId)).DeserializeDocumentVersions();
}
