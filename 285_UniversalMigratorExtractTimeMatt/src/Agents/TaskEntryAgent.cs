/*
 * Turns each cached group of task rows into migration frames: one task packet, one related-entity
 * packet per distinct contact or matter, and one assignment packet per distinct assigned user.
 * GetItemsAsync streams the groups from the deduplicated cache. ConvertItemAsync first merges the
 * group's rows into shared values, then each include switch decides which frames are yielded.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TimeMatters.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TimeMatters.Agents;

internal class TaskEntryAgent : Agent<IGrouping<TaskEntry, TaskEntry>, Include_Any>
{
	public required Include_TaskEntry Include_TaskEntry { protected get; init; }
	public required Include_TaskEntryRelatedContact Include_TaskEntryRelatedContact { protected get; init; }
	public required Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { protected get; init; }
	public required Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { protected get; init; }
	public required TaskEntryDeduplicatedCache Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(IGrouping<TaskEntry, TaskEntry> Group, QueryExtractorInputContext InputContext)
	{
		// The row with the lowest Id supplies the Id and every scalar field; for rows with Ids "B"
		// and "A", row "A" is used.
		var x = Group.OrderBy(x => x.Id).ToList().First();
		// A null Id becomes an empty string, which is also the task key in every related frame
		// below.
		var Id = x.Id ?? "";
		var ContactIds = Group.Select(x => x.ContactId).WhereIsNotBlank().Distinct().ToImmutableArray();
		var MatterIds = Group.Select(x => x.MatterId).WhereIsNotBlank().Distinct().ToImmutableArray();
		// Each row's staff initials may map to several user ids; these are flattened across all
		// rows, then blanks and repeats are dropped.
		var AssignedToUserIds = Group.SelectMany(x => Initials_to_Ids(x.AssignedTo_Primary_Staff_Initials)).WhereIsNotBlank().Distinct().ToImmutableArray();
		// The task counts as complete if any row in the group is complete.
		var IsComplete = Group.Select(x => x.IsComplete).Where(x => x).Any();

		if (Include_TaskEntry.IsEnabled(false))
		{
			yield return new Frame<TaskEntryPacket>
			{
				Original =
				{
					Id = Id,
					Stage = IsComplete ? TaskEntryPacketStage.Completed : TaskEntryPacketStage.Initialized,
					Subject = x.Subject,
					Description = TextMember.FromText(x.Description),
					Due = { At = x.Date_Due_Local.WithTimeZone(TargetTimeZone.Value) },
					Created = { At = x.Created_At_Local.WithTimeZone(TargetTimeZone.Value), By = PolymorphicIds.FromUser(UserName_to_Id(x.Created_By_User_UserName)) },
					Updated = { At = x.Updated_At_Local.WithTimeZone(TargetTimeZone.Value) },
				},
			}.Create();
		}
		// Pairs each relation switch with its id list and target table, so one loop writes both
		// contact and matter links.
		foreach (var (IsEnabled, Values, Type) in new[]
			{
				(Include_TaskEntryRelatedContact.IsEnabled(false), ContactIds, MigrationDbContextTables.ContactPacket),
				(Include_TaskEntryRelatedMatter.IsEnabled(false), MatterIds, MigrationDbContextTables.MatterPacket),
			})
		{
			if (IsEnabled)
			{
				foreach (var Value in Values)
				{
					yield return new Frame<TaskEntryRelatedEntityPacket>()
					{
						Original =
						{
							Id = Frame.AggregateId(Id, Type, Value),
							TaskEntry = { Id = Id },
							RelatedTo = PolymorphicIds.From(Value, Type),
						},
					}.CreateIfValid();
				}
			}
		}
		if (Include_TaskEntryAssignedToUser.IsEnabled(false))
		{
			foreach (var Value in AssignedToUserIds)
			{
				yield return new Frame<TaskEntryAssignedToEntityPacket>()
				{
					Original =
					{
						Id = Frame.AggregateId(Id, Value),
						TaskEntry = { Id = Id },
						AssignedTo = PolymorphicIds.FromUser(Value),
					},
				}.CreateIfValid();
			}
		}
	}

	/// <summary>
	/// Groups come from the cache's ByIds collection, wrapped as an async sequence.
	/// </summary>
	protected override IAsyncEnumerable<IGrouping<TaskEntry, TaskEntry>> GetItemsAsync(CancellationToken Token) => Cache.ByIds.ToAsyncEnumerable();
}
