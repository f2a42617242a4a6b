/*
 * Fetches one value list's items in a vault; a blank vault id or a null list id skips the request
 * and returns an empty array.
 */
using System;
using System.Collections.Immutable;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.MFiles
{
	public class ValueListItemEndpoint : Endpoint
	{
		public async Task<ImmutableArray<ValueListItemJson>> ListAsync(
					string VaultId
					, long? ValueListId
					, CancellationToken Token = default
				)
		{
			ImmutableArray<ValueListItemJson>? response	= null;
			if (VaultId.IsNotBlank() && ValueListId.HasValue)
			{
				// The limit of int.MaxValue requests every item in a single page, and only that
				// page is read.
				var url	= Shard.AbsoluteUri($"/valuelistitems?valuelistid={ValueListId}&limit={int.MaxValue}");
				var builder	= Builder.HttpGet().Uri(url).WithVault(VaultId);

				var page	= await AcceptJsonAsync<PageJson<ValueListItemJson>>(builder, Token).DefaultAwait();
				response	= page?.Items;
			}
			return response ?? ImmutableArray<ValueListItemJson>.Empty;
		}
	}
}
