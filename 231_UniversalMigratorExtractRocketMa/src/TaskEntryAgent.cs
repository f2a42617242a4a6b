/*
 * Turns each task record from the cached task query into up to three frames: the task itself, its
 * link to a matter, and its link to an assigned user. Each frame has its own include switch. All
 * three share the record's Id as a string, so the link frames point back to the task frame through
 * TaskEntry.Id.
 */
namespace UniversalMigrator.Extract.RocketMatter.Agents;

using global::UniversalMigrator.Connectivity.RocketMatter;

using Preface;

using global::UniversalMigrator.Agents;
using global::UniversalMigrator.Storage;
using global::UniversalMigrator.Storage.Legacy;

internal class TaskEntryAgent : Agent<TaskEntryJson, Include_Any>
{
	public required Include_TaskEntry Include_TaskEntry { protected get; init; }
	public required Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { protected get; init; }
	public required Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { protected get; init; }
	public required Common.RocketMatter.Agents.TaskEntryApiQuery Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(TaskEntryJson Input, AgentContext InputContext)
	{
		string Id = $"{Input.Id}";

		if(Include_TaskEntry.IsEnabled(false))
		{
			// Any task not flagged complete is staged as Incomplete, with nothing in between.
			TaskEntryPacketStage stage =
				Input.IsComplete
					? TaskEntryPacketStage.Complete
					: TaskEntryPacketStage.Incomplete;

			DateTimeOffset? dueDate = null;

			// When DueDate is null or can't be parsed, TryParse returns false and the due date
			// stays null instead of failing the record.
			if(DateTime.TryParse(Input.DueDate, out DateTime dueDateParsed))
			{
				dueDate = dueDateParsed;
			}

			yield return new Frame<TaskEntryPacket>
			{
				Original =
				{
					Id = Id,
					Stage = stage,
					Subject = Input.Title ?? String_.Unknown,
					Description = TextMember.FromText(Input.Notes),
					Completed =
					{
						At = Input.CompletedDate?.OldIsNull(null)
					},
					Due =
					{
						At = dueDate
					},
					Priority = TaskEntryPacketPriority.Normal
				},

				Source =
				{
					Content = Serialize(Input),
					View_Url = GetViewUrl(Input)
				}
			}.Create();
		}

		// The matter is the only candidate offered for the related-to reference.
		if(Include_TaskEntryRelatedMatter.IsEnabled(false))
		{
			(string RelatedToType, string RelatedToId) =
				PolymorphicIds.FirstValidOrBlank
				(
					[( GetMatterId(Input.MatterId), MigrationDbContextTables.MatterPacket)]
				);

			yield return new Frame<TaskEntryRelatedEntityPacket>
			{
				Original =
				{
					Id = Id,
					TaskEntry = { Id = Id },
					RelatedTo = PolymorphicIds.From(RelatedToType, RelatedToId)
				}
			}.CreateIfValid();
		}

		// Only emitted when AssignedToIsRole equals false, so role assignments get no user link.
		if(Include_TaskEntryAssignedToUser.IsEnabled(false) && Input.AssignedToIsRole == false)
		{
			yield return new Frame<TaskEntryAssignedToEntityPacket>
			{
				Original =
				{
					Id = Id,
					TaskEntry = { Id = Id },
					AssignedTo = PolymorphicIds.FromUser($"{Input.AssignedToId}")
				}
			}.CreateIfValid();
		}
	}

	protected override IAsyncEnumerable<TaskEntryJson> GetItemsAsync(CancellationToken Token)
		=> Cache;
}
