/*
 * Provides two invoice queries. Unpaid invoices come from one search with no date bounds. Paid
 * invoices are walked concurrently by date range: each window is searched separately, and records
 * are keyed by InvoiceGUID.
 */
using System.Collections.Immutable;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.Invoices;

namespace UniversalMigrator.Connectivity.LeapDesktop
{
	public static class IInvoiceEndpointExtensions
	{
		/// <summary>
		/// The false flag, the opposite of the one QueryPaid passes, is paired with default dates,
		/// so no date window narrows the search.
		/// </summary>
		public static Task<ImmutableArray<InvoiceJson>?> ListUnpaidAsync(this IInvoiceEndpoint This, CancellationToken Token = default) => This.SearchAsync(false, default, default, Token);

		public static ConcurrentDateRangeWalker<InvoiceJson> QueryPaid(this IInvoiceEndpoint This)
		{
			var Walker = new ConcurrentDateRangeWalker<InvoiceJson, string>()
			{
				GetId = x => x.InvoiceGUID,
			};

			Walker.GetPageAsync = async DateRangeRequest =>
			{
				// The true flag and this window's bounds limit each search to paid invoices in
				// that range.
				var Page = await This.SearchAsync(true, DateRangeRequest.Page.From, DateRangeRequest.Page.Till, DateRangeRequest.Token).DefaultAwait();

				return new GetPageResponse<InvoiceJson>()
				{
					Values = Page,
				};
			};

			return Walker;
		}
	}
}
