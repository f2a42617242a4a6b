/*
 * Reads invoices from the service one sync page per call and downloads invoice PDFs. GetPageAsync
 * builds its path through SinceUri with the caller's sync value and parses the JSON body into a
 * nullable array. The two download methods build firm-scoped paths from an id and save the
 * response into a TemporaryFile through PresignedDownloadAsync.
 */
using System.Collections.Immutable;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.Pelvato;
public class InvoiceEndpoint
	: SyncEndpoint<InvoiceJson>
{
	public override Task<ImmutableArray<InvoiceJson>?> GetPageAsync(
		string? SbSyncValue = default,
		CancellationToken Token = default
	)
	{
		string uri = SinceUri("firm/invoices/paged?versions=1&line_items=1&get_pdfs=false", SbSyncValue);
		return AcceptJsonAsync<ImmutableArray<InvoiceJson>?>(ApiClient.DefaultSender, uri, Token);
	}

	public Task<TemporaryFile> DownloadVersionAsync(
		string InvoiceVersionId,
		CancellationToken Token = default
	)
	{
		string uri = FirmUri("invoices/versions/statement", "/" + InvoiceVersionId + "/pdf");
		return PresignedDownloadAsync(ApiClient.DefaultSender, uri, Token);
	}

	public Task<TemporaryFile> DownloadStatementAsync(
		string InvoiceId,
		CancellationToken Token = default
	)
	{
		string uri = FirmUri("invoices/statement", "/" + InvoiceId);
		return PresignedDownloadAsync(ApiClient.DefaultSender, uri, Token);
	}
}
