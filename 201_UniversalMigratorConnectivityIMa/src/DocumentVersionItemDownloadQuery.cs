/*
 * Downloads one document version: the query passes itself to the endpoint and returns the raw HTTP
 * response.
 */
using System.Net.Http;

namespace UniversalMigrator.Connectivity.IManageWork;

public record DocumentVersionItemDownloadQuery() : LibraryItemQuery<DocumentVersionEndpoint>
, IQueryDownload
{
	public Task<HttpResponseMessage> InvokeAsync(
		CancellationToken Token
		) =>
		Endpoint.DownloadResponseAsync(this, Token);
}
