/*
 * Lists invoice transactions by searching with the kind name "inv", optionally bounded by from and
 * till dates; null dates are passed to the endpoint's search unchanged.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.TransactionSearch;

namespace UniversalMigrator.Connectivity.LeapDesktop
{
	public static class ITransactionEndpointExtensions
	{
		public static Task<TransactionSearchResponseJson> ListInvoicesAsync(this ITransactionEndpoint This, DateTimeOffset? FromDate = default, DateTimeOffset? TillDate = default, CancellationToken Token = default) => This.SearchAsync(nameof(TransactionKind.inv), FromDate, TillDate, Token);
	}
}
