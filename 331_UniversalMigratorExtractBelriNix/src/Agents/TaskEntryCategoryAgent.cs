/*
 * Turns task-category picklist items into category packets when that include switch is on. The
 * items come from the category cache rather than from a query.
 */
namespace UniversalMigrator.Extract.BelriNix.Agents;

using UniversalMigrator.Extract.BelriNix.Legacy;
using UniversalMigrator.Extract.BelriNix.Legacy.Extensions;

using UniversalMigrator.Storage;

internal class TaskEntryCategoryAgent : Agent<PicklistItem, Include_Any>
{
	public required Include_TaskEntryCategory Include_TaskEntryCategory { protected get; init; }
	public required TaskCategoryCache Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(PicklistItem Input, QueryExtractorInputContext InputContext)
	{
		// If Id is missing, a new hyphen-free GUID is used.
		var id = Input.Id ?? Guid.NewGuid().ToString("N");

		if (this.Include_TaskEntryCategory.IsEnabled())
			yield return new Frame<TaskEntryCategoryPacket>
			{
				Original =
				{
					Status = GetPacketStatus(Input.Status),
					Id = id,
					Subject = Input.Subject,
				},
			}.Create();
	}

	/// <summary>
	/// The cache is returned directly as the async source of items, so the token is not used here.
	/// </summary>
	protected override IAsyncEnumerable<PicklistItem> GetItemsAsync(CancellationToken Token)
		=> this.Cache;
}
