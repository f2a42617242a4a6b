/*
 * Reads rate-class groups from a cached query and turns each matter listed under a group into a
 * frame assigning that rate class to the matter. GetItemsAsync hands the injected query straight
 * to the base agent, which passes each group to ConvertItemAsync.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeapDesktop;
using UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LeapDesktop.Agents;

internal class RateClassAssignedToMatterAgent : Agent<RateClassAssignedToMatterResponseJson, Include_Any>
{
	public required Include_RateClassAssignedToMatter Include_RateClassAssignedToMatter { protected get; init; }

	public required RateClassAssignedToMatterApiQuery Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(RateClassAssignedToMatterResponseJson Group, QueryExtractorInputContext InputContext)
	{
		var rateClassId = GetRateClassId(Group.RateClassId);

		var entityType = MigrationDbContextTables.MatterPacket;
		// When this include is disabled the iterator ends without yielding, so every group
		// produces no frames.
		if (Include_RateClassAssignedToMatter.IsEnabled())
		{
			// A null assignment list is treated as empty, so such a group yields nothing.
			foreach (var item in Group.RateClassAssignedToMatters.EmptyIfNull())
			{
				var matterId = GetMatterId(item.MatterGuid);

				// The aggregate id combines rate class, entity type and matter, so one matter
				// under two rate classes gets two distinct ids; the raw item is serialized into
				// Source.Content.
				yield return new Frame<RateClassAssignedToEntityPacket>
				{
					Original =
					{
						Id = Frame.AggregateId(rateClassId, entityType, matterId),
						RateClass =
						{
							Id = rateClassId
						},
						AssignedTo = PolymorphicIds.From(matterId, entityType)
					},
					Source =
					{
						Content = Serialize(item)
					}
				}.Create();
			}
		}
	}

	protected override IAsyncEnumerable<RateClassAssignedToMatterResponseJson> GetItemsAsync(CancellationToken Token) => Cache;
}
