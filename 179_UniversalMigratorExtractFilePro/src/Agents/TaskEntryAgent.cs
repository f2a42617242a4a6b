/*
 * Converts one legacy task entry into up to eight packet frames: the task itself, its links to a
 * user, matter and contact, a reminder, the reminder's link back to the task, and the reminder's
 * contact and user participants. Each frame is produced only when its own include setting passes
 * IsEnabled(false). The input Id, formatted as text, is the key for both the task entry and the
 * reminder. Link frames build their ids with Frame.AggregateId from a target table and that key.
 * All dates are moved into TargetTimeZone.Value.
 */
using System.Runtime.CompilerServices;
using System.Threading.Tasks.Sources;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.FilePro.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.FilePro.Agents;

class TaskEntryAgent : Agent<TaskEntry, Include_Any>
{
	/// <summary>
	/// Each include below gates exactly one of the yielded frames in ConvertItemAsync.
	/// </summary>
	public required Include_TaskEntry Include_TaskEntry { protected get; init; }
	public required Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { protected get; init; }
	public required Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { protected get; init; }
	public required Include_TaskEntryRelatedContact Include_TaskEntryRelatedContact { protected get; init; }
	public required Include_Reminder Include_Reminder { protected get; init; }
	public required Include_ReminderRelatedTaskEntry Include_ReminderRelatedTaskEntry { protected get; init; }
	public required Include_ReminderParticipatingContact Include_ReminderParticipatingContact { protected get; init; }
	public required Include_ReminderParticipatingUser Include_ReminderParticipatingUser { protected get; init; }
	protected override async IAsyncEnumerable<object> ConvertItemAsync(TaskEntry Input, QueryExtractorInputContext InputContext)
	{
		// The same text id names the task entry packet and the reminder packet, and it is the
		// TaskEntry.Id and Reminder.Id that the link packets point to.
		string id = $"{Input.Id}";
		// The priority is parsed once, before any gate, and is used only by the task entry frame.
		var priority = TaskEntryPacketPriorities.Parse(Input.Priority);
		// Unlike the frames below, this one uses Create rather than CreateIfValid, and only this
		// frame carries the serialized input as Source content.
		if (Include_TaskEntry.IsEnabled(false)) yield return new Frame<TaskEntryPacket>
		{
			Original =
			{
				Id = id,
				Stage = Input.IsComplete ? TaskEntryPacketStage.Complete : TaskEntryPacketStage.Active,
				Description = TextMember.FromText(Input.Description),
				Completed = { At = (Input.Date_Completed).WithTimeZone(TargetTimeZone.Value) },
				Due = { At = (Input.Date_Due).WithTimeZone(TargetTimeZone.Value) },
				Priority = priority,
			},
			Source = { Content = SerializeToString(Input) },
		}.Create();
		// Combining the user table with the task id keeps this link's id distinct from the matter
		// and contact link ids that share the same task id.
		if (Include_TaskEntryAssignedToUser.IsEnabled(false)) yield return new Frame<TaskEntryAssignedToEntityPacket>
		{
			Original =
			{
				Id = Frame.AggregateId(MigrationDbContextTables.UserPacket, id),
				TaskEntry = { Id = id },
				AssignedTo = PolymorphicIds.FromUser(Input.UsreId),
			},
		}.CreateIfValid();
		if (Include_TaskEntryRelatedMatter.IsEnabled(false)) yield return new Frame<TaskEntryRelatedEntityPacket>
		{
			Original =
			{
				Id = Frame.AggregateId(MigrationDbContextTables.MatterPacket, id),
				TaskEntry = { Id = id },
				RelatedTo = PolymorphicIds.From(Input.MatterId, MigrationDbContextTables.MatterPacket),
			},
		}.CreateIfValid();
		// The contact id passes through GetContactId here and in the reminder participant, while
		// user ids are used as they stand.
		if (Include_TaskEntryRelatedContact.IsEnabled(false)) yield return new Frame<TaskEntryRelatedEntityPacket>
		{
			Original =
			{
				Id = Frame.AggregateId(MigrationDbContextTables.ContactPacket, id),
				TaskEntry = { Id = id },
				RelatedTo = PolymorphicIds.From(GetContactId(Input.ContactId), MigrationDbContextTables.ContactPacket),
			},
		}.CreateIfValid();
		if (Include_Reminder.IsEnabled(false)) yield return new Frame<ReminderPacket>
		{
			Original =
			{
				Id = id,
				Remind_At = (Input.Date_Reminder).WithTimeZone(TargetTimeZone.Value),
			},
		}.CreateIfValid();
		// Reminder and task entry share the id, so this link points the reminder at the task it
		// was built from.
		if (Include_ReminderRelatedTaskEntry.IsEnabled(false)) yield return new Frame<ReminderRelatedEntityPacket>
		{
			Original =
			{
				Id = id,
				Reminder = { Id = id },
				RelatedTo = PolymorphicIds.From(id, MigrationDbContextTables.TaskEntryPacket),
			},
		}.CreateIfValid();
		// The participant is set through its Type and Id fields directly instead of through
		// PolymorphicIds.
		if (Include_ReminderParticipatingContact.IsEnabled(false)) yield return new Frame<ReminderParticipatingEntityPacket>
		{
			Original =
			{
				Id = Frame.AggregateId(MigrationDbContextTables.ContactPacket, id),
				Reminder = { Id = id },
				Participant =
				{
					Type = MigrationDbContextTables.ContactPacket,
					Id = GetContactId(Input.ContactId),
				},
			},
		}.CreateIfValid();
		if (Include_ReminderParticipatingUser.IsEnabled(false)) yield return new Frame<ReminderParticipatingEntityPacket>
		{
			Original =
			{
				Id = Frame.AggregateId(MigrationDbContextTables.UserPacket, id),
				Reminder = { Id = id },
				Participant =
				{
					Type = MigrationDbContextTables.UserPacket,
					Id = Input.UsreId,
				},
			},
		}.CreateIfValid();
	}
}
