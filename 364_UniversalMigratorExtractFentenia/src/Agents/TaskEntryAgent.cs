/*
 * Converts one legacy task entry into up to three output frames: the task itself, its link to a
 * matter and its assignment to a user. Each frame is yielded only when its own include option is
 * enabled, so any subset can be produced. All three share one string id made from the input's Id,
 * which lets the relation frames point back to the task frame. The task frame gets time-zone meta
 * and uses Create, while both relation frames use CreateIfValid.
 */
using UniversalMigrator.Extract.FenteniaCloud.Legacy;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using System.Collections.Generic;

namespace UniversalMigrator.Extract.FenteniaCloud.Agents;

internal class TaskEntryAgent : Agent<TaskEntry, Include_Any>
{
	public required Include_TaskEntry Include_TaskEntry { protected get; init; }
	public required Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { protected get; init; }
	public required Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(TaskEntry Input, QueryExtractorInputContext InputContext)
	{
		var TaskEntryId = $"{Input.Id}";
		// The assignee used below comes from Created_By, since no separate assignment field is
		// read here.
		var TaskEntryUserId = $"{Input.Created_By}";

		if (Include_TaskEntry.IsEnabled())
		{
			// Stage and Completed.At both follow the Completed flag, so an open entry gets no
			// completion time even when Completed_At holds one. Normal priority becomes Medium,
			// and any unlisted priority becomes None.
			yield return new Frame<TaskEntryPacket>
			{
				Original =
				{
					Id = TaskEntryId,

					Stage = Input.Completed
						? TaskEntryPacketStage.Completed
						: TaskEntryPacketStage.Pending,

					Subject = Input.DisplayName,
					Description = TextMember.FromText(Input.DisplayText),

					Completed =
					{
						At = Input.Completed
							? Input.Completed_At
							: null,
					},

					Due =
					{
						At = Input.Due_At.WithTimeZone(TargetTimeZone.Value),
					},

					Priority = Input.Priority switch
					{
						TaskEntryPriority.High => TaskEntryPacketPriority.High,
						TaskEntryPriority.Normal => TaskEntryPacketPriority.Medium,
						TaskEntryPriority.Low => TaskEntryPacketPriority.Low,
						_ => TaskEntryPacketPriority.None,
					},
				},
			}.WithMeta(TargetTimeZone, Input).Create();
		}

		if (Include_TaskEntryRelatedMatter.IsEnabled())
		{
			// The relation frame reuses the task id as its own id, so each task yields at most one
			// matter link.
			yield return new Frame<TaskEntryRelatedEntityPacket>()
			{
				Original =
				{
					Id = TaskEntryId,
					TaskEntry = { Id = TaskEntryId },
					RelatedTo = PolymorphicIds.From($"{Input.MatterId}", MigrationDbContextTables.MatterPacket),
				},
			}.CreateIfValid();
		}

		if (Include_TaskEntryAssignedToUser.IsEnabled())
		{
			// The assignment frame likewise reuses the task id, giving one assignee per task.
			yield return new Frame<TaskEntryAssignedToEntityPacket>
			{
				Original =
				{
					Id = TaskEntryId,

					TaskEntry =
					{
						Id = TaskEntryId,
					},

					AssignedTo = PolymorphicIds.FromUser(TaskEntryUserId),
				},
			}.CreateIfValid();
		}
	}
}
