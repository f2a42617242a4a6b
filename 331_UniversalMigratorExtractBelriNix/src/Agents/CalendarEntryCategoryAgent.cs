/*
 * Turns legacy picklist items taken from the calendar category cache into calendar entry category
 * packets, one per item while the category switch is on.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.BelriNix.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.BelriNix.Agents;

internal class CalendarEntryCategoryAgent : Agent<PicklistItem, Include_Any>
{
	required public Include_CalendarEntryCategory Include_CalendarEntryCategory { protected get; init; }
	required public CalendarEntryCategoryCache Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(PicklistItem Input, QueryExtractorInputContext InputContext)
	{
		// Items without an Id get a new id from NewId.
		var Id = Input.Id ?? NewId();
		if (Include_CalendarEntryCategory.IsEnabled())
		{
			yield return new Frame<CalendarEntryCategoryPacket>
			{
				Original =
					{ Status = GetPacketStatus(Input.Status), Id = Id, Subject = Input.Subject }
			}.Create();
		}
	}

	/// <summary>
	/// The item source is overridden, so conversion iterates the injected category cache.
	/// </summary>
	protected override IAsyncEnumerable<PicklistItem> GetItemsAsync(CancellationToken Token) => Cache;
}
