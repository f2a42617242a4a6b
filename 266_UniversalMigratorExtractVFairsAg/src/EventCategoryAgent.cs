/*
 * Turns event category records from a cached query into calendar entry category frames.
 * GetItemsAsync hands back the cache itself as the item stream. ConvertItemAsync maps each
 * record's active flag, sequence and name into the packet and keeps the serialized record as
 * source content.
 */
using System.Data.Common;
using System.Threading;

using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.VFairs;
using UniversalMigrator.Common.VFairs.Caching;
using UniversalMigrator.Data.Options.VFairs;
using UniversalMigrator.Storage;
using System.Collections.Generic;

namespace UniversalMigrator.Extract.VFairs.Agents;

internal class EventCategoryAgent : Agent<EventCategoryJson, Include_Any>
{
	public required Include_CalendarEntryCategory Include_CalendarEntryCategory { protected get; init; }
	public required EventCategoryApiQuery Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(EventCategoryJson Input, QueryExtractorInputContext InputContext)
	{
		var ID = GetEventCategoryId(Input.Id);
		// When this include is disabled, the record yields nothing. Only an Active value of
		// exactly "1" marks the packet Active. Any other value, null included, gives Inactive.
		if (Include_CalendarEntryCategory.IsEnabled(false))
			yield return new Frame<CalendarEntryCategoryPacket>()
			{
				Original =
				{
					Status = Input.Active == "1" ?
						PacketStatus.Active :
						PacketStatus.Inactive,
					Id = ID,
					DisplayOrder = Input.Sequence.Parse().AsLong().TryGetValue(),
					Subject = Input.Name ?? "",
				},
				Source =
				{
					Content = Serialize(Input)
				},
			}.Create();
	}


	protected override IAsyncEnumerable<EventCategoryJson> GetItemsAsync(CancellationToken Token)
		=> Cache;

}
