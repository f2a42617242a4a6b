/*
 * Turns each extracted task entry row into up to two packets, each gated by its own include
 * switch. The first is a task packet filled in from a cached task detail found by Task_Id. The
 * second links the entry to its matter. Both packets share the entry's id.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.AderantExpert.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.AderantExpert.Agents;

internal class TaskEntryAgent
	: Agent<TaskEntry, Include_Any>
{
	public required Include_TaskEntry Include_TaskEntry { protected get; init; }
	public required Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { protected get; init; }

	public required TaskEntryDetailCache Tasks { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(TaskEntry Input, QueryExtractorInputContext InputContext)
	{
		string? id = $"{Input.Id}";

		if (Include_TaskEntry.IsEnabled())
		{
			// The detail may be missing from the cache. Its fields then fall back to empty text, a
			// null due date and no priority, so the packet is still emitted.
			TaskEntryDetail? task = Tasks.ById.TryGetValue(Input.Task_Id);
			string taskDescription = task?.Description ?? String.Empty;
			DateTimeOffset? taskDue = task?.DateDue.WithTimeZone(await TargetTimeZone);
			string taskSubject = task?.Subject ?? String.Empty;
			long? taskPriority = task?.Priority;
			// The raw row and its detail are serialized together and stored as the packet's source
			// content.
			string input = SerializeToString(new { Task = Input, TaskDetail = task });

			// Stage code S maps to Complete, D or C to Active, and any other code to NotActive.
			// Priority 1 maps to Important, 2 to Last, and anything else, including a missing
			// detail, to None.
			yield return new Frame<TaskEntryPacket>
			{
				Original = new TaskEntryPacket
				{
					Status = Input.IsActive ? PacketStatus.Active : PacketStatus.Deleted,
					Id = id,
					Stage = Input.TaskStage switch
					{
						"S" => TaskEntryPacketStage.Complete,
						"D" => TaskEntryPacketStage.Active,
						"C" => TaskEntryPacketStage.Active,
						_ => TaskEntryPacketStage.NotActive,
					},
					Subject = taskSubject,
					Description = TextMember.FromText(taskDescription),
					Due =
					{
						At = taskDue,
					},
					Priority = taskPriority switch
					{
						1 => TaskEntryPacketPriority.Important,
						2 => TaskEntryPacketPriority.Last,
						_ => TaskEntryPacketPriority.None,
					},
					Completed =
					{
						At = Input.Completed_At.WithTimeZone(await TargetTimeZone),
						By = PolymorphicIds.FromUser($"{Input.CompletedBy_Id}"),

					},
					Created =
					{
						At = Input.Created_At.WithTimeZone(await TargetTimeZone),
						By = PolymorphicIds.FromUser($"{Input.Created_By}"),
					},
					Updated =
					{
						At = Input.Updated_At.WithTimeZone(await TargetTimeZone),
						By = PolymorphicIds.FromUser($"{Input.Updated_By}"),
					},
				},
				Source =
				{
					Content = input,
				},
			}.Create();
		}

		if (Include_TaskEntryRelatedMatter.IsEnabled())
		{
			string? matterId = $"{Input.Matter_Id}";

			// The link points at the matter packet table and is built with CreateIfValid rather
			// than Create.
			yield return new TaskEntryRelatedEntityPacket
			{
				Id = id,
				TaskEntry = { Id = id },
				RelatedTo = PolymorphicIds.From(matterId, MigrationDbContextTables.MatterPacket),

			}.CreateIfValid();
		}
	}
}
