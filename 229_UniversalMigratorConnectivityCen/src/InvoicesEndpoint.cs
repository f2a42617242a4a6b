/*
 * Downloads one invoice by id through the blob sender and returns the body as a temporary file.
 */
namespace UniversalMigrator.Connectivity.CenterBase;

using System.Net.Http;
using System.Text.Json.Extensions;

public class InvoicesEndpoint : Endpoint
{
	public async Task<TemporaryFile?> DownloadAsync(string Id, CancellationToken Token = default)
	{
		var builder = ApiClient.HttpRequestMessageBuilder.HttpGet();
		// Id is appended directly to the DataItem path, with no separator or encoding added here.
		var url = ApiClient.Shard.ApiHost.AbsoluteUri(SystemPath.API.Probe.Invoices.DataItem + Id);

		var response = await ApiClient.GetResponseAsync(ApiClient.BlobSender, url, null, null, Token).DefaultAwait();
		return await response.ReadSuccessAsTemporaryFileAsync(Token).DefaultAwait();
	}
}
