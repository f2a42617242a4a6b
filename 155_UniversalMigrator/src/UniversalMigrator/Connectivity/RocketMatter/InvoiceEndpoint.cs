/*
 * Fetches one page of invoices by posting a skip/take paging body, and returns the response's
 * Data, or null when no response arrives.
 */
using System.Collections.Immutable;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.RocketMatter;

public class InvoiceEndpoint
: PageEndpoint<long,
		InvoiceJson
	>
{
	public override async Task<ImmutableArray<InvoiceJson>?> GetPageAsync(
			long Page,
			bool? ThrowOnException,
			CancellationToken Token
		)
	{
		var Request = new
		{
			Paging = new
			{
				Skip = Page * SearchRequests.PageSize,
				Take = SearchRequests.PageSize,
			},
		};
		var Endpoint = RocketMatterEndpoints.InvoicePage;

		var Response =
			await ApiClient.SendResponseAsync<
				InvoiceListResponseJson
			>(
				HttpMethod.Post,
				Endpoint,
				Request,
				ThrowOnException,
				Token)
			.DefaultAwait();

		return Response?.Data;
	}
}
