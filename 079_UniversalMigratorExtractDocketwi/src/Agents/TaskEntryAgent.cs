/*
 * Turns each task row into up to four packets, always in this order: the task, its assigned-to
 * link, its contact link, then its matter link. Each packet carries the task id as text, so the
 * links point back to the task packet. Only the task packet is made with Create and carries the
 * serialized row; the links go through CreateIfValid.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Docketwise.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Docketwise.Agents;

/// <summary>
/// One task packet per task row, with its links to the user it is assigned to, its contact and its
/// matter, each under its own include switch; a link whose id is missing is not kept.
/// </summary>
internal class TaskEntryAgent : Agent<TaskEntry, Include_Any>
{
	public required Include_TaskEntry Include_TaskEntry { protected get; init; }
	public required Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { protected get; init; }
	public required Include_TaskEntryRelatedContact Include_TaskEntryRelatedContact { protected get; init; }
	public required Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(TaskEntry Input, QueryExtractorInputContext InputContext)
	{
		var Id = $"{Input.Id}";

		if (Include_TaskEntry.IsEnabled())
		{
			// A set Deleted_At makes the packet Deleted whatever Complete says. Only the due time
			// is moved into the target time zone; the created and updated times keep the value
			// read.
			yield return new Frame<TaskEntryPacket>
			{
				Original =
				{
					Status = Input.Deleted_At is not null ? PacketStatus.Deleted : PacketStatus.Active,
					Id = Id,
					Stage = Input.Complete ? TaskEntryPacketStage.Completed : TaskEntryPacketStage.Open,
					Subject = Input.Subject,
					Due = { At = Input.Due_At.WithTimeZone(TargetTimeZone.Value) },
					Created = { At = Input.Created_At },
					Updated = { At = Input.Updated_At },
				},
				Source = { Content = Serialize(Input) },
			}.Create();
		}

		if (Include_TaskEntryAssignedToUser.IsEnabled())
		{
			// If AssigneeId is null, the interpolation gives an empty string rather than null.
			yield return new Frame<TaskEntryAssignedToEntityPacket>
			{
				Original =
				{
					Id = Id,
					TaskEntry = { Id = Id },
					AssignedTo = PolymorphicIds.FromUser($"{Input.AssigneeId}"),
				},
			}.CreateIfValid();
		}

		// Both switches are read when this array is built, before the first link is yielded. Each
		// link id joins the task id with its table, so the contact link and the matter link of one
		// task do not share an id.
		foreach (var (Included, RelatedId, RelatedTable) in new[]
		{
			(Include_TaskEntryRelatedContact.IsEnabled(), Input.ContactId, MigrationDbContextTables.ContactPacket),
			(Include_TaskEntryRelatedMatter.IsEnabled(), Input.MatterId, MigrationDbContextTables.MatterPacket),
		})
		{
			if (!Included) continue;

			yield return new Frame<TaskEntryRelatedEntityPacket>
			{
				Original =
				{
					Id = Frame.AggregateId(Id, RelatedTable),
					TaskEntry = { Id = Id },
					RelatedTo = PolymorphicIds.From($"{RelatedId}", RelatedTable),
				},
			}.CreateIfValid();
		}
	}
}
