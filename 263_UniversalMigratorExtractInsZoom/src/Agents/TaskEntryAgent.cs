/*
 * Converts one legacy task entry into up to three frames, each behind its own include flag: the
 * task itself, a link from the task to a contact, and the task's assignment to a user. All three
 * frames share the id derived from the legacy Id, so the link and assignment frames point back at
 * the task frame. Frames are yielded lazily in this fixed order as the caller enumerates.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using LegacyDataEntity = UniversalMigrator.Extract.InsZoom.Legacy.TaskEntry;

namespace UniversalMigrator.Extract.InsZoom.Agents;


internal class TaskEntryAgent : Agent<LegacyDataEntity, Include_Any>
{
	public required Include_TaskEntry Include_TaskEntry { protected get; init; }
	public required Include_TaskEntryRelatedContact Include_TaskEntryRelatedContact { protected get; init; }
	public required Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { protected get; init; }


	protected override async IAsyncEnumerable<object> ConvertItemAsync(LegacyDataEntity Input, QueryExtractorInputContext InputContext)
	{
		// Computed once and reused as the Id of every frame below and as the TaskEntry reference
		// of the link frames.
		var TaskEntryId = GetTaskEntryId(Input.Id);

		if (FlagOptions.IsEnabled(Include_TaskEntry))
		{
			yield return new Frame<TaskEntryPacket>()
			{
				Original = {
					Id = TaskEntryId,
					Stage = Input.IsComplete ? TaskEntryPacketStage.Completed : TaskEntryPacketStage.Overdue,
					Description = { Text = Input.Description },
					Due = { At = Input.Date_Due.WithTimeZone(TargetTimeZone.Value) },
					IsPrivate = Input.IsPrivate,
				},
			}
			.WithMeta(Input, TargetTimeZone)
			.CreateIfValid();
		}


		if (FlagOptions.IsEnabled(Include_TaskEntryRelatedContact))
		{
			// Only needed for the contact link, so it is resolved inside this flag check.
			var ContactId = GetContactId(Input.Contact_Id);
			var ContactTableName = MigrationDbContextTables.ContactPacket;

			yield return new Frame<TaskEntryRelatedEntityPacket>()
			{
				Original = {
					Id = TaskEntryId,
					TaskEntry = { Id = TaskEntryId },
					RelatedTo = PolymorphicIds.From(ContactId, ContactTableName),
				},
			}
			.WithMeta(Input, TargetTimeZone)
			.CreateIfValid();
		}
		

		if (FlagOptions.IsEnabled(Include_TaskEntryAssignedToUser))
		{
			yield return new Frame<TaskEntryAssignedToEntityPacket>()
			{
				Original = {
					Id = TaskEntryId,
					TaskEntry = { Id = TaskEntryId },
					AssignedTo = PolymorphicIds.FromUser(GetUserId(Input.User_Id)),
				},
			}
			.WithMeta(Input, TargetTimeZone)
			.CreateIfValid();
		}
	}
}
