/*
 * Base for extractor agents that stream one item type from the legacy database and turn cached
 * document folder hierarchies into joined names. A folder path is built by walking parent ids
 * upward, and a looping parent chain is cut and rotated so it starts at its lowest id.
 */
#nullable enable

using System.Linq;
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Extract.Alvonix.Legacy;
using System.Threading;

namespace UniversalMigrator.Extract.Alvonix
{
internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
	where TOptions : class
{
	public required LegacyDatabase LegacyDb { protected get; init; }
	protected override IAsyncEnumerable<TData> GetItemsAsync(CancellationToken Token) => LegacyDb.ListAsync<TData>(Token);

	protected static string Custom_Filing_Id { get; } = "Custom_Filing_" + UniversalMigrator.Agents.Current.Id;

	protected static string GetFolderName<TItem, TCache>(long? FolderId, TCache Cache)
		where TItem : DocumentFolder
		where TCache : Cache<TItem> => FolderNames.JoinFolderName(GetFolderPath<TItem, TCache>(FolderId, Cache).Select(x => x.Subject));

	protected static LinkedList<TItem> GetFolderPath<TItem, TCache>(long? FolderId, TCache Cache)
		where TItem : DocumentFolder
		where TCache : Cache<TItem>
	{
		LinkedList<TItem> Results = [];
		HashSet<TItem> ResultsSet = [];
		bool Loop = false;

		for (var CurrentFolderId = FolderId; CurrentFolderId != null; )
		{
			var Item = Cache.ById.TryGetValue(CurrentFolderId.Value, out var FolderResult) ? FolderResult : null;

			// A folder id missing from the cache ends the walk, so the path holds only cached
			// folders.
			if (Item == null) break;

			if (ResultsSet.Add(Item))
			{
				// Add new results
				Results.AddFirst(Item);
				// Walking upward while adding to the front leaves the list ordered root first.
				CurrentFolderId = Item.ParentId;
			}
			else
			{
				// Loop detected
				Loop = true;
				break;
			}
		}

		// Fix loops
		if (Loop)
		{
			var MinId = Results.Select(x => x.Id).Min();

			// Rotates the loop to start at its lowest id. Starting from 2 with parents 2→9→5→2
			// gives [5,9,2], which becomes [2,5,9].
			while (Results.First() is { } x && x.Id != MinId)
			{
				Results.RemoveFirst();
				Results.AddLast(x);
			}
		}

		return Results;
	}

	protected static string GetOfficeLawFIrmId(long? Id) => Storage.Frame.PrefixId("OfficeLawFIrm_", Id);

	protected static string GetOfficeDocumentId(long? Id) => Storage.Frame.PrefixId("OfficeDocument_", Id);
}

}
