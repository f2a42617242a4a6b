/*
 * Lists users from the reply's Accounts property and finds the signed-in user among them.
 */
using System;
using System.Data;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Immutable;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;
using UniversalMigrator.Extensions;
using UniversalMigrator.Connectivity;

namespace UniversalMigrator.Connectivity.LeanLaw
{
	public class UserEndpoint : Endpoint<UserJson>, IListAsyncArray<UserJson>
	{

		public Task<ImmutableArray<UserJson>> ListAsync(CancellationToken Token)
			=> GetListAsync<ResponseJson1, UserJson>(Quotes.Users, null, Token);

		/// <summary>
		/// Two requests run in turn: Me supplies an id, then the full list is fetched and searched
		/// for it.
		/// </summary>
		public async Task<UserJson?> GetCurrentUserAsync(CancellationToken Token = default)
		{
			var Me = await GetJsonAsync<IdRecord<String>>(Quotes.Me, null, Token).DefaultAwait();
			// The first user whose Id equals Me's Id is returned. If no user matches, the result
			// is null.
			return (await ListAsync(Token).DefaultAwait()).Where((x) => (x.Id == Me?.Id)).FirstOrDefault();
		}

	}

}
