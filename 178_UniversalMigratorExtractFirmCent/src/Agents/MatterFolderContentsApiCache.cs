using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.FirmCentral;
using UniversalMigrator.Connectivity.FirmCentral.Document.FolderContent;

namespace UniversalMigrator.Extract.FirmCentral.Agents;


/// <summary>
/// Caches one folder-contents response per matter in the matter list, keyed by container id.
/// </summary>
internal partial class MatterFolderContentsApiCache :
	Agents.ApiCache<ResponseJson, string>
{
	public required MatterListApiCache Matters { protected get; init; }


	protected override async IAsyncEnumerable<ResponseJson> GetValuesAsync(ApiClient ApiClient)
	{
		var Visited = new HashSet<string>();

		// To not run into rate-limits, restrict the maximum number of simultaneous requests (more gently/slowly)
		await foreach (var Next in Matters.Values
			.ToAsyncEnumerable()
			.ConvertAsync(async x => await GetFolderContentsAsync(ApiClient, Input: x), Proposed_Concurrency: static () => AgentConcurrency.WebRequests)
			.WhereIsNotNull()
			.DefaultAwait())
		{
			// Two matters can resolve to the same container; only the first response for each
			// container id is kept, so later ones are dropped silently.
			if (!Visited.Add(GetId(Next))) continue;

			yield return Next;
		}
	}
	protected override string GetId(ResponseJson Input)
	{
		return Input.ContainerId
			.Coalesce(); // Should never happen
	}


	/// <summary>
	/// Lists internal folders only, 500 items per page, with paging requests capped by the same
	/// web-request concurrency limit.
	/// </summary>
	async Task<ResponseJson> GetFolderContentsAsync(ApiClient ApiClient, Connectivity.FirmCentral.Matters.List.MatterJson Input)
	{
		return await ApiClient.Folders.ListAllAsync(
			MatterId: Input.Id.Coalesce(), // This should never run into an issue, as we're directly off of the list/query/cache
			Type: ContentFolderType.Internal, // Internal only
			Filter: Filter_ContentType(),
			Limit: 500,
			Concurrency: AgentConcurrency.WebRequests)
			.DefaultAwait();
	}
}
