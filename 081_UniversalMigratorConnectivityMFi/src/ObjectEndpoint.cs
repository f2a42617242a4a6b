/*
 * Wraps the vault's object REST routes: listing by search conditions with id-range paging,
 * fetching a single object or version, and fetching version history. GetQueryAsync builds a page
 * walker whose callback calls GetPageAsync, which turns search conditions into query parameters
 * for GET /objects. Every request starts from the shared Builder, is tagged with the vault id and
 * is decoded as JSON; GetPageAsync and GetHistoryAsync turn a null result into an empty array.
 */
namespace UniversalMigrator.Connectivity.MFiles;

using System.Collections.Immutable;
using System.Net.Http;
using UniversalMigrator.Connectivity;

public class ObjectEndpoint : Endpoint
{
	public ConcurrentPageWalker<ObjectJson> GetQueryAsync(string VaultId, ImmutableArray<ISearchCondition> Values)
	{
		return new ConcurrentPageWalker<int, ObjectJson>()
		{
			PageSize = 500,
			GetPageAsync = async x =>
			{
				// Pages cut the Id space, not result positions: page 2 with size 500 asks for ids
				// 1000 up to but not including 1500, capped at 500 rows.
				var skip = (x.Page + 0) * x.PageSize;
				var take = (x.Page + 1) * x.PageSize;

				ImmutableArray<ISearchCondition> Search = [
					.. Values,
					ISearchConditions.Limit(x.PageSize),
					ISearchConditions.Id().IsGreaterThanOrEqualTo().Value(skip),
					ISearchConditions.Id().IsLessThan().Value(take),
				];

				ImmutableArray<ISearchCondition> MoreSearch = [
					.. Values,
					ISearchConditions.Limit(1),
					ISearchConditions.Id().IsGreaterThanOrEqualTo().Value(take),
				];

				var ret = await GetPageAsync(VaultId,
					Search,
					x.Token);

				// An empty id window does not end the walk; a one-row query for any id at or above
				// the window's upper bound decides whether later pages exist, while a non-empty
				// page always reports More.
				var More = ret.IsEmpty
					? (await GetPageAsync(VaultId,
						MoreSearch,
						x.Token)).Length > 0
					: true;

				return new GetPageResponse<ObjectJson>
				{
					Values = ret,
					More = More,
				};
			}
		};
	}

	public async Task<ImmutableArray<ObjectJson>> GetPageAsync(string VaultId,
		ImmutableArray<ISearchCondition> Values,
		CancellationToken Token = default)
	{
		// Each condition may yield several query parameters; they are flattened in order.
		var Query = Values
			.SelectMany(x => x.GetQueryParameters())
			.ToList();

		var URL = Shard.AbsoluteUri($"/objects", Query);

		var Builder = this.Builder
			.HttpGet()
			.Uri(URL)
			.WithVault(VaultId);

		var ret = await AcceptJsonAsync<PageJson<ObjectJson>>(Builder,
			Token: Token);

		return ret?.Items
			?? [];
	}

	public Task<ObjectJson> GetAsync(string VaultId, long? ObjectTypeId, long? Id,
		CancellationToken Token = default)
	{
		// Passes -1 as the version segment of the route.
		return GetAsync(VaultId, ObjectTypeId, Id, -1, Token);
	}

	public Task<ObjectJson> GetAsync(string VaultId, ObjectJson Input, CancellationToken Token = default)
	{
		return GetAsync(VaultId, Input?.Version?.TypeId, Input?.Version?.Id, Input?.Version?.Version, Token);
	}

	public async Task<ObjectJson> GetAsync(string VaultId,
		long? ObjectTypeId, long? Id, long? VersionId,
		CancellationToken Token = default)
	{
		var URL = Shard.AbsoluteUri($"/objects/{ObjectTypeId}/{Id}/{VersionId}",
			("showOwnerName", "true"));

		var Builder = this.Builder
			.HttpGet()
			.Uri(URL)
			.WithVault(VaultId);

		return await AcceptJsonAsync<ObjectJson>(Builder, Token: Token);
	}

	public Task<ImmutableArray<ObjectJson>> GetHistoryAsync(string VaultId, ObjectJson Input, CancellationToken Token = default)
	{
		return GetHistoryAsync(VaultId, Input?.Version?.TypeId, Input?.Version?.Id, Token);
	}

	public async Task<ImmutableArray<ObjectJson>> GetHistoryAsync(string VaultId,
		long? ObjectTypeId, long? Id,
		CancellationToken Token = default)
	{
		var URL = Shard.AbsoluteUri($"/objects/{ObjectTypeId}/{Id}/history",
			("showOwnerName", "true"));

		var Builder = this.Builder
			.HttpGet()
			.Uri(URL)
			.WithVault(VaultId);

		// A null result becomes an empty array.
		var ret = await AcceptJsonAsync<ImmutableArray<ObjectJson>?>(Builder, Token: Token);

		return ret
			?? [];
	}
}
