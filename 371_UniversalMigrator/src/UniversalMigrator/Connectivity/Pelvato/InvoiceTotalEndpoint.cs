/*
 * Fetches invoice totals one page per call: SinceUri combines the billing totals path with the
 * optional sync value, and the JSON response is parsed into a nullable InvoiceTotalJson array.
 */
using System.Collections.Immutable;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.Pelvato;
public class InvoiceTotalEndpoint
	: SyncEndpoint<InvoiceTotalJson>
{
	public override Task<ImmutableArray<InvoiceTotalJson>?> GetPageAsync(
		string? SbSyncValue = default,
		CancellationToken Token = default
	)
	{
		string uri = SinceUri("billing/invoices/totals", SbSyncValue);
		return AcceptJsonAsync<ImmutableArray<InvoiceTotalJson>?>(ApiClient.DefaultSender, uri, Token);
	}
}
