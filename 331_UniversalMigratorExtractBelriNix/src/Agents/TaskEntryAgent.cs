/*
 * Converts one legacy task entry into up to four packet frames, each behind its own include
 * switch: the task's category membership, the task itself, its assigned user, and its link to a
 * parent record. All four share one id, so the packets stay linked to one another. The note cache
 * supplies note text that is merged into the task description.
 */
namespace UniversalMigrator.Extract.BelriNix.Agents;

using UniversalMigrator.Extract.BelriNix.Legacy;
using UniversalMigrator.Extract.BelriNix.Legacy.Extensions;

using UniversalMigrator.Storage;

internal class TaskEntryAgent : Agent<TaskEntry, Include_Any>
{
	public required Include_TaskEntry Include_TaskEntry { protected get; init; }
	public required Include_TaskEntryCategoryParticipatingTaskEntry Include_TaskEntryCategoryParticipatingTaskEntry { protected get; init; }
	public required Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { protected get; init; }
	public required Include_TaskEntryRelatedContact Include_TaskEntryRelatedContact { protected get; init; }
	public required Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { protected get; init; }
	public required NoteCache Notes { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(TaskEntry Input, QueryExtractorInputContext InputContext)
	{
		// A missing Id is replaced by a new 32-hex-digit GUID. It is computed once so that every
		// packet below carries the same value.
		var id = Input.Id ?? Guid.NewGuid().ToString("N");

		if (this.Include_TaskEntryCategoryParticipatingTaskEntry.IsEnabled())
			yield return new Frame<TaskEntryCategoryParticipatingEntityPacket>
			{
				Original =
				{
					Id = id,
					TaskEntryCategory = { Id = Input.TypeId ?? Guid.NewGuid().ToString("N") },
					Participant = { Type = MigrationDbContextTables.TaskEntryPacket, Id = id },
				},
			}.CreateIfValid()!;

		if (this.Include_TaskEntry.IsEnabled())
		{
			// Any priority other than Low, Normal or High maps to None.
			var priority = Input.Priority switch
			{
				TaskEntryPriority.Low => TaskEntryPacketPriority.Low,
				TaskEntryPriority.Normal => TaskEntryPacketPriority.Normal,
				TaskEntryPriority.High => TaskEntryPacketPriority.High,
				_ => TaskEntryPacketPriority.None,
			};

			// Subject is for specific people to outline the details, meaning exclude this.
			var _ = Input.Subject;

			// Four parts are kept in this order: explanation, explanation note, conclusion and
			// conclusion note. A missing note becomes null through ?. and is dropped along with
			// blank entries. For example, with only the explanation "Call back" and a conclusion
			// note "Done", the result is those two joined on separate lines.
			var description = new[]
			{
				Input.Explanation,
				this.Notes.ById.TryGetValue(Input.ExplanationNoteId)?.Description,
				Input.Conclusion,
				this.Notes.ById.TryGetValue(Input.ConclusionNoteId)?.Description,
			}.WhereIsNotBlank().JoinLine(1);

			yield return new Frame<TaskEntryPacket>
			{
				Original =
				{
					Status = GetPacketStatus(Input.Status),
					Id = id,
					Stage = Input.Closed_At is null ? TaskEntryPacketStage.InProgress : TaskEntryPacketStage.Completed,
					Subject = Input.Subject,
					Description = TextMember.FromText(description),
					Completed = { At = Input.Closed_At },
					Due = { At = Input.Due_At },
					Priority = priority,
					Created = { At = Input.Created_At, By = Input.Created_By.FromUser() },
					Updated = { At = Input.Updated_At, By = Input.Updated_By.FromUser() },
				},
			}.Create();
		}

		if (this.Include_TaskEntryAssignedToUser.IsEnabled())
			yield return new Frame<TaskEntryAssignedToEntityPacket>
			{
				Original =
				{
					Id = id,
					AssignedTo = Input.AssignedToUserId.FromUser(),
					TaskEntry = { Id = id },
				},
			}.CreateIfValid()!;

		var parentId = Input.Parent.Id;
		var parentType = GetParentType(Input.Parent.Type);
		// Only one related packet is emitted when either the contact or the matter switch accepts
		// the mapped parent type.
		if (this.Include_TaskEntryRelatedContact.Includes_Child(parentType)
			|| this.Include_TaskEntryRelatedMatter.Includes_Child(parentType))
			yield return new Frame<TaskEntryRelatedEntityPacket>
			{
				Original =
				{
					Id = id,
					RelatedTo = PolymorphicIds.From(parentId, parentType),
					TaskEntry = { Id = id },
				},
			}.CreateIfValid()!;
	}
}
