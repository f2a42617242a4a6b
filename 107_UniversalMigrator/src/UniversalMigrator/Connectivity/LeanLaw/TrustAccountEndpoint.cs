/*
 * Lists trust accounts with one unpaged request to the TrustAccounts path, reading the reply as
 * ResponseJson2.
 */
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Immutable;
using System.Net.Http;
using System.Net.Http.Json;
using UniversalMigrator.Extensions;
using UniversalMigrator.Connectivity;

namespace UniversalMigrator.Connectivity.LeanLaw
{
	public class TrustAccountEndpoint : Endpoint<TrustAccountJson>, IListAsyncArray<TrustAccountJson>
	{

		/// <summary>
		/// The whole list comes back from one call, with no paging.
		/// </summary>
		public Task<ImmutableArray<TrustAccountJson>> ListAsync(CancellationToken Token)
			=> GetListAsync<ResponseJson2, TrustAccountJson>(Quotes.TrustAccounts, null, Token);

	}

}
