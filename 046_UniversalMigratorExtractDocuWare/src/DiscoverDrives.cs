/*
 * Turns include scopes into the set of cabinets to extract. It fetches all cabinets once and
 * filters that list for each scope. The per-scope streams are merged concurrently and deduplicated
 * by Id. A ById scope keeps cabinets whose Id is listed, and a ForOrganization scope keeps every
 * fetched cabinet.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.DocuWare;

namespace UniversalMigrator.Extract.DocuWare;

internal static class DiscoverDrives
{
	public static async IAsyncEnumerable<CabinetSummaryJson> DiscoverDrivesFromScopeAsync(ApiClient ApiClient, IEnumerable<Include_Drives> Scopes,
		CancellationToken Token)
	{
		// The list is fetched once and shared by every scope, so each scope filters in memory
		// instead of calling the API again.
		var Drives = await ApiClient.Cabinet.GetAllAsync(Token).DefaultAwait();

		var Enumerable = Scopes.EmptyIfNull()
			.WhereIsNotNull()
			.Select(x => DiscoverDrivesFromScopeAsync(ApiClient, x, Drives, Token))
			.MergeAsync(() => AgentConcurrency.WebRequests)
			.DistinctBy(x => x.Id)
		;

		await foreach (var Drive in Enumerable.DefaultAwait())
		{
			yield return Drive;
		}
	}
	public static IAsyncEnumerable<CabinetSummaryJson> DiscoverDrivesFromScopeAsync(ApiClient ApiClient, Include_Drives? Scope, ImmutableArray<CabinetSummaryJson>? Drives,
		CancellationToken Token)
	{
		var Enumerable = AsyncEnumerable.Empty<CabinetSummaryJson>();

		if (Scope is not null)
		{
			// Scope subtypes other than these two produce no cabinets.
			Enumerable = Scope is Include_Drives_ById X ? GetDrivesFromScopeAsync(ApiClient, X, Drives, Token) :
				Scope is Include_Drives_ForOrganization Y ? GetDrivesFromScopeAsync(ApiClient, Y, Drives, Token) :
				AsyncEnumerable.Empty<CabinetSummaryJson>();
		}

		return Enumerable;
	}
	static IAsyncEnumerable<CabinetSummaryJson> GetDrivesFromScopeAsync(ApiClient ApiClient, Include_Drives_ById Filter, ImmutableArray<CabinetSummaryJson>? Drives,
		CancellationToken Token)
	{
		// The match ignores case, so a listed "ABC" selects a cabinet with Id "abc"; a null id
		// list selects nothing.
		var ValidIds = Filter.DriveIds.EmptyIfNull().ToHashSet(StringComparer.InvariantCultureIgnoreCase);

		return Drives.EmptyIfNull()
			.Where(x => ValidIds.Contains(x.Id)).ToList()
			.ToAsyncEnumerable()
		;
	}
	static IAsyncEnumerable<CabinetSummaryJson> GetDrivesFromScopeAsync(ApiClient ApiClient, Include_Drives_ForOrganization Filter, ImmutableArray<CabinetSummaryJson>? Drives,
		CancellationToken Token)
	{
		return Drives.EmptyIfNull().ToList()
			.ToAsyncEnumerable()
		;
	}
}
