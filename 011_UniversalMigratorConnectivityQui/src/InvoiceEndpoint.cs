/*
 * Sends minorversion=65 with every invoice request, queries included, and can download an invoice
 * as a PDF. Unlike attachments, the print URI is fetched directly through the API client's default
 * builder in one request and saved as a temporary file. A blank id gives null.
 */
using System.Collections.Immutable;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Serilog;
namespace UniversalMigrator.Connectivity.Quickbooks;

public class InvoiceEndpoint : Endpoint<InvoiceJson>
{
	protected override ImmutableArray<(string Name, string Value)> GetEndpointUriArgs() =>
		[new ("minorversion", "65")];

	public Task<TemporaryFile?> DownloadAsync(InvoiceJson Input, CancellationToken Token = default) =>
		DownloadAsync(Input?.Id, Token);

	public async Task<TemporaryFile?> DownloadAsync(string? Id, CancellationToken Token = default)
	{
		TemporaryFile? Result = null;

		if (Id.IsNotBlank())
		{
			// For id 130, the path appended to the realm URI is print/invoice/130/pdf.
			var Uri = ApiClient.Shard.ApiHost.RealmUri(ApiClient.RealmId, "print/invoice/" + Id + "/pdf");

			Result = await DownloadUriAsync(Uri, Token);
		}

		return Result;
	}

	private async Task<TemporaryFile?> DownloadUriAsync(string? AbsoluteUri, CancellationToken Token = default)
	{
		TemporaryFile? Result = null;

		if (AbsoluteUri.IsNotBlank())
		{
			var DefaultClient =
				ApiClient.DefaultBuilder
					.HttpGet()
					.Uri(AbsoluteUri);

			Result = await GetFileAsync(DefaultClient, Token);
		}

		return Result;
	}
}
