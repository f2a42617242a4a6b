/*
 * Turns the activity tag task sets held in a cache into activity tag packets. GetItemsAsync picks
 * one task set per non-blank key, and ConvertItemAsync emits one packet for each when activity tag
 * output is enabled, placed under the category whose id is GetActivityTagTaskSetId_Prefix.
 */
using System.Runtime.CompilerServices;
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.AderantExpert.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.AderantExpert.Agents;

internal class ActivityTagTaskSetAgent : Agent<ActivityTagTaskSet, Include_Any>
{
	public required Include_ActivityTag Include_ActivityTag { protected get; init; }

	public required ActivityTagTaskCache_ByReferenceCode Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(ActivityTagTaskSet Input, QueryExtractorInputContext InputContext)
	{
		var activityTagTaskSetMappedId = GetActivityTagTaskSetId(Input.ReferenceCode);
		if (Include_ActivityTag.IsEnabled())
		{
			// Status follows IsActive: an active set becomes Activated, an inactive one Archived.
			yield return new Frame<ActivityTagPacket>
			{
				Original =
				{
					Status = Input.IsActive ? PacketStatus.Activated : PacketStatus.Archived,
					Id = activityTagTaskSetMappedId,
					ReferenceCode = Input.ReferenceCode,
					Subject = Input.Subject,
					ActivityTagCategory =
					{
						Id = GetActivityTagTaskSetId_Prefix
					},
					Updated =
					{
						At = Input.Updated_At
					}
				}
			}.Create();
		}
	}

	protected override IAsyncEnumerable<ActivityTagTaskSet> GetItemsAsync(CancellationToken Token)
	{
		// Only the first task set in each non-blank key group is kept, so later duplicates under a
		// key are dropped and blank keys yield nothing.
		return Cache.ByIds
			.Where(Item => Item.Key.IsNotBlank())
			.Select(Item => Item.First())
			.ToAsyncEnumerable();
	}
}
