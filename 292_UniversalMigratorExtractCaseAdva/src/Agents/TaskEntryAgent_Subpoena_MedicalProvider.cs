/*
 * Converts each subpoena row for a medical provider into up to three task-entry packets, each
 * emitted only when its own include switch is enabled: the task itself, its link to a matter, and
 * its assignment to the provider's contact. All three share one id derived from the row id, so the
 * link and assignment packets point back at the same task.
 */
using UniversalMigrator.Extract.CaseAdvantage.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.CaseAdvantage.Agents;
internal class TaskEntryAgent_Subpoena_MedicalProvider : Agent<TaskEntry_Subpoena_MedicalProvider, Include_Any>
{
	public required Include_TaskEntry Include_TaskEntry { protected get; init; }

	public required Include_TaskEntryAssignedToContact Include_TaskEntryAssignedToContact { protected get; init; }

	public required Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { protected get; init; }

	protected override async IAsyncEnumerable<dynamic> ConvertItemAsync(TaskEntry_Subpoena_MedicalProvider Input, QueryExtractorInputContext InputContext)
	{
		var TaskEntryId = GetTaskEntryId_Subpoena(Input.Id);
		if (Include_TaskEntry.IsEnabled())
		{
			// Stage and completion time both follow ReturnDate: no return date leaves the task
			// Claimed with a null completed time, while a set one marks it Complete.
			// TargetTimeZone must have a value here, or the `!.Value` reads throw.
			yield return new Frame<TaskEntryPacket>()
			{
				Original = {
					Id = TaskEntryId,
					Stage = Input.ReturnDate == null ? TaskEntryPacketStage.Claimed : TaskEntryPacketStage.Complete,
					Subject = NoteConverter.Subpoena + Input.To,
					Description = TextMember.FromText(Input.Notes),
					Completed = { At = Input.ReturnDate == null ? null : Input.ReturnDate.Value.WithTimeZone(TargetTimeZone!.Value) },
                    Created = { At = Input.Created_At.WithTimeZone(TargetTimeZone!.Value) ,},
				},
			}.Create();
		}
		if (Include_TaskEntryRelatedMatter.IsEnabled())
		{
			// The matter reference is built from the row's MatterId rendered as text and tagged
			// with the matter packet table.
			yield return new Frame<TaskEntryRelatedEntityPacket>()
			{
				Original = {
					Id = TaskEntryId,
					TaskEntry = { Id = TaskEntryId },
					RelatedTo = PolymorphicIds.From($"{Input.MatterId}", MigrationDbContextTables.MatterPacket),
				},
			}.CreateIfValid();
		}

		if (Include_TaskEntryAssignedToContact.IsEnabled())
		{
			// The assignee is the contact id that GetContactId_MedicalProvider produces from the
			// row's MedicalProviderId.
			yield return new Frame<TaskEntryAssignedToEntityPacket>()
			{
				Original = {
					Id = TaskEntryId,
					TaskEntry = { Id = TaskEntryId },
					AssignedTo = PolymorphicIds.FromContact(GetContactId_MedicalProvider(Input.MedicalProviderId)),
				},
			}.CreateIfValid();
		}
	}
}
