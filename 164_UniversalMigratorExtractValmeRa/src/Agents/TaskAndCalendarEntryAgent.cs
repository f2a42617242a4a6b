/*
 * Turns one legacy task-or-calendar row into a lazy stream of migration packet frames. The entry
 * type chooses the task side or the calendar side, and each packet kind is emitted only when its
 * own include flag is enabled. Every packet from one row reuses the same derived ids, the same
 * active-or-deleted status, and created and updated stamps converted to the target time zone. The
 * order of the yield blocks sets the order in which frames reach the consumer.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ValmeRa.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ValmeRa.Agents;

/// <summary>
/// Agent for TaskAndCalendarEntry input. It holds one include flag per output packet kind and a
/// timekeeper cache, and all of them are read while converting each item.
/// </summary>
internal class TaskAndCalendarEntryAgent : Agent<TaskAndCalendarEntry, Include_Any>
{
	/// <summary>
	/// Each required Include_* property is an init-only flag tested through FlagOptions.IsEnabled.
	/// The getter is protected, so callers can set the flag but only the agent and its subclasses
	/// can read it.
	/// </summary>
	public required Include_TaskEntry Include_TaskEntry { protected get; init; }
	public required Include_TaskEntryCategoryParticipatingTaskEntry Include_TaskEntryCategoryParticipatingTaskEntry { protected get; init; }
	public required Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { protected get; init; }
	public required Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { protected get; init; }
	public required Include_ReminderRelatedTaskEntry Include_ReminderRelatedTaskEntry { protected get; init; }
	public required Include_Reminder Include_Reminder { protected get; init; }
	public required Include_CalendarEntry Include_CalendarEntry { protected get; init; }
	public required Include_CalendarEntryCategoryParticipatingCalendarEntry Include_CalendarEntryCategoryParticipatingCalendarEntry { protected get; init; }
	public required Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { protected get; init; }
	public required Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { protected get; init; }
	public required Include_ReminderRelatedCalendarEntry Include_ReminderRelatedCalendarEntry { protected get; init; }
	/// <summary>
	/// Lookup passed to GetTimeKeeperId to turn the row's assigned-to reference code into the id
	/// used for task assignment and calendar participation.
	/// </summary>
	public required TimeKeeperCache_ByReferenceCode TimeKeepers { protected get; init; }

	/// <summary>
	/// Yields zero or more frames per input row. A task-side row can produce up to six frames and a
	/// calendar-side row up to five, because the reminder packet is produced on both sides. Frames
	/// are produced only as the consumer enumerates the stream.
	/// </summary>
	protected override async IAsyncEnumerable<object> ConvertItemAsync(TaskAndCalendarEntry Input, QueryExtractorInputContext InputContext)
	{
		// All ids are resolved once, before any packet is built, so every packet from this row
		// refers to the same entry, matter, creator, category and assignee values.
		string taskEntryId = GetTaskAndCalendarEntryId(Input.Id);
		string taskEntryAssignedToId = GetTimeKeeperId(TimeKeepers, Input.AssignedTo_TikeKeeperReferenceCode);
		string matterId = GetMatterId(Input.MatterId);
		string createdById = GetUserId(Input.Created_ById);
		string taskEntryCategoryId = GetTaskAndCalendarEntryTemplateId(Input.CategoryId);
		TextMember description = TextMember.FromText(Input.Description);

		// Only TaskEntryType.CalendarEntry selects the calendar table. Task, Limitation, Unknown
		// and any unlisted value all fall through to TaskEntryPacket. For example, a row of type
		// Limitation takes the task path and can also receive the extra limitation category packet
		// below.
		string entityName = Input.EntryType switch
		{
			TaskEntryType.CalendarEntry => MigrationDbContextTables.CalendarEntryPacket,
			TaskEntryType.Task => MigrationDbContextTables.TaskEntryPacket,
			TaskEntryType.Limitation => MigrationDbContextTables.TaskEntryPacket,
			TaskEntryType.Unknown => MigrationDbContextTables.TaskEntryPacket,
			_ => MigrationDbContextTables.TaskEntryPacket
		};
		// Inactive legacy rows are still migrated, but they are marked Deleted rather than
		// skipped, and every packet from the row carries this status.
		PacketStatus status = Input.IsActive ? PacketStatus.Active : PacketStatus.Deleted;

		// Each task-side block checks both its flag and entityName, so calendar rows never produce
		// task packets even when the task flags are on.
		if (FlagOptions.IsEnabled(Include_TaskEntry) && entityName == MigrationDbContextTables.TaskEntryPacket)
		{
			// The mapping collapses several source states into one. NotStarted, InProgress,
			// Deferred and WaitingOnSomeone all become Started, so the target keeps only Complete,
			// Started or Unknown.
			TaskEntryPacketStage stage = Input.TaskEntryStatus switch
			{
				TaskEntryStatus.Complete => TaskEntryPacketStage.Complete,
				TaskEntryStatus.NotStarted => TaskEntryPacketStage.Started,
				TaskEntryStatus.InProgress => TaskEntryPacketStage.Started,
				TaskEntryStatus.Deferred => TaskEntryPacketStage.Started,
				TaskEntryStatus.WaitingOnSomeone => TaskEntryPacketStage.Started,
				TaskEntryStatus.Unknown => TaskEntryPacketStage.Unknown,
				_ => TaskEntryPacketStage.Unknown
			};
			// Low, Normal and High map one to one. Unknown and any unlisted source value both
			// become Unknown.
			TaskEntryPacketPriority priority = Input.TaskEntryPriority switch
			{
				TaskEntryPriority.Low => TaskEntryPacketPriority.Low,
				TaskEntryPriority.Normal => TaskEntryPacketPriority.Normal,
				TaskEntryPriority.High => TaskEntryPacketPriority.High,
				TaskEntryPriority.Unknown => TaskEntryPacketPriority.Unknown,
				_ => TaskEntryPacketPriority.Unknown
			};
			// Completed, due, created and updated times are each converted with
			// TargetTimeZone.Value, and the creator is stored as a user polymorphic id.
			Frame<TaskEntryPacket>? taskEntryPacketFrame = new Frame<TaskEntryPacket>()
			{
				Original = new()
				{
					Status = status,
					Id = taskEntryId,
					Stage = stage,
					Subject = Input.Subject,
					Description = description,
					Completed = { At = Input.Completed_At.WithTimeZone(TargetTimeZone.Value) },
					Due = { At = Input.Date_Due.WithTimeZone(TargetTimeZone.Value) },
					Priority = priority,
					Created = { At = Input.Created_At.WithTimeZone(TargetTimeZone.Value), By = PolymorphicIds.FromUser(createdById) },
					Updated = { At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value) }
				}
			}.CreateIfValid();
			// The null-forgiving operator only silences the nullable warning. It does not filter,
			// so whatever CreateIfValid returns is yielded unchanged.
			yield return taskEntryPacketFrame!;
		}
		// Runs only for Limitation rows and links the entry to the TaskCategory_Limitation
		// category. Its packet id is taskEntryId prefixed with that category, which keeps it
		// distinct from the general category packet below, since that packet uses the bare
		// taskEntryId.
		if (FlagOptions.IsEnabled(Include_TaskEntryCategoryParticipatingTaskEntry) && entityName == MigrationDbContextTables.TaskEntryPacket && Input.EntryType == TaskEntryType.Limitation)
		{
			string limitationTaskEntryId = Frame.PrefixId(taskEntryId, TaskCategory_Limitation);
			Frame<TaskEntryCategoryParticipatingEntityPacket>? taskEntryCategoryParticipatingEntityPacketFrame = new Frame<TaskEntryCategoryParticipatingEntityPacket>()
			{
				Original = new TaskEntryCategoryParticipatingEntityPacket
				{
					Status = status,
					Id = limitationTaskEntryId,
					TaskEntryCategory = { Id = TaskCategory_Limitation },
					Participant = { Type = MigrationDbContextTables.TaskEntryPacket, Id = taskEntryId },
					Created = { At = Input.Created_At.WithTimeZone(TargetTimeZone.Value), By = PolymorphicIds.FromUser(createdById) },
					Updated = { At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value) }
				}
			}.CreateIfValid();
			yield return taskEntryCategoryParticipatingEntityPacketFrame!;
		}
		// Runs for every task-side row, Limitation included. A Limitation row with this flag on
		// therefore gets two category links: the fixed limitation category and the one resolved
		// from CategoryId.
		if (FlagOptions.IsEnabled(Include_TaskEntryCategoryParticipatingTaskEntry) && entityName == MigrationDbContextTables.TaskEntryPacket)
		{
			Frame<TaskEntryCategoryParticipatingEntityPacket>? taskEntryCategoryParticipatingEntityPacketFrame = new Frame<TaskEntryCategoryParticipatingEntityPacket>()
			{
				Original = new TaskEntryCategoryParticipatingEntityPacket
				{
					Status = status,
					Id = taskEntryId,
					TaskEntryCategory = { Id = taskEntryCategoryId },
					Participant = { Type = MigrationDbContextTables.TaskEntryPacket, Id = taskEntryId },
					Created = { At = Input.Created_At.WithTimeZone(TargetTimeZone.Value), By = PolymorphicIds.FromUser(createdById) },
					Updated = { At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value) }
				}
			}.CreateIfValid();
			yield return taskEntryCategoryParticipatingEntityPacketFrame!;
		}
		// The assignee comes from the timekeeper cache lookup, not from a user id column, and is
		// wrapped as a user polymorphic id.
		if (FlagOptions.IsEnabled(Include_TaskEntryAssignedToUser) && entityName == MigrationDbContextTables.TaskEntryPacket)
		{
			Frame<TaskEntryAssignedToEntityPacket>? taskEntryAssignedPacketFrame = new Frame<TaskEntryAssignedToEntityPacket>()
			{
				Original = new()
				{
					Status = status,
					Id = taskEntryId,
					TaskEntry = { Id = taskEntryId },
					AssignedTo = PolymorphicIds.FromUser(taskEntryAssignedToId),
					Created = { At = Input.Created_At.WithTimeZone(TargetTimeZone.Value), By = PolymorphicIds.FromUser(createdById) },
					Updated = { At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value) }
				}
			}.CreateIfValid();
			yield return taskEntryAssignedPacketFrame!;
		}
		// Links the task to its matter through a polymorphic id typed as MatterPacket, built from
		// the id resolved from Input.MatterId.
		if (FlagOptions.IsEnabled(Include_TaskEntryRelatedMatter) && entityName == MigrationDbContextTables.TaskEntryPacket)
		{
			Frame<TaskEntryRelatedEntityPacket>? taskEntryRelatedEntityPacketFrame = new Frame<TaskEntryRelatedEntityPacket>()
			{
				Original = new()
				{
					Status = status,
					Id = taskEntryId,
					TaskEntry = { Id = taskEntryId },
					RelatedTo = PolymorphicIds.From(matterId, MigrationDbContextTables.MatterPacket),
					Created = { At = Input.Created_At.WithTimeZone(TargetTimeZone.Value), By = PolymorphicIds.FromUser(createdById) },
					Updated = { At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value) }
				}
			}.CreateIfValid();
			yield return taskEntryRelatedEntityPacketFrame!;
		}
		// The reminder id equals taskEntryId, which is the same id the reminder packet below
		// receives. This lets the link and the reminder meet on one shared key.
		if (FlagOptions.IsEnabled(Include_ReminderRelatedTaskEntry) && entityName == MigrationDbContextTables.TaskEntryPacket)
		{
			Frame<ReminderParticipatingEntityPacket>? reminderParticipatingEntityPacketFrame = new Frame<ReminderParticipatingEntityPacket>()
			{
				Original = new()
				{
					Status = status,
					Id = taskEntryId,
					Reminder = { Id = taskEntryId },
					Participant = { Type = MigrationDbContextTables.TaskEntryPacket, Id = taskEntryId },
					Created = { At = Input.Created_At.WithTimeZone(TargetTimeZone.Value), By = PolymorphicIds.FromUser(createdById) },
					Updated = { At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value) }
				}
			}.CreateIfValid();
			yield return reminderParticipatingEntityPacketFrame!;
		}
		// This block has no entityName check, so a reminder packet is emitted for task and
		// calendar rows alike whenever the flag is on. Its time comes from Remind_At.
		if (FlagOptions.IsEnabled(Include_Reminder))
		{
			Frame<ReminderPacket>? reminderFrame = new Frame<ReminderPacket>()
			{
				Original = new()
				{
					Status = status,
					Id = taskEntryId,
					Remind_At = Input.Remind_At.WithTimeZone(TargetTimeZone.Value),
					Created = { At = Input.Created_At.WithTimeZone(TargetTimeZone.Value), By = PolymorphicIds.FromUser(createdById) },
					Updated = { At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value) }
				}
			}.CreateIfValid();
			yield return reminderFrame!;
		}
		// Kind is AllDay when IsAllDay is set and Normal otherwise. The From and Till range is
		// converted with the same target time zone as the audit stamps.
		if (FlagOptions.IsEnabled(Include_CalendarEntry) && entityName == MigrationDbContextTables.CalendarEntryPacket)
		{
			Frame<CalendarEntryPacket>? calendarEntryPacketFrame = new Frame<CalendarEntryPacket>()
			{
				Original = new()
				{
					Status = status,
					Id = taskEntryId,
					Kind = Input.IsAllDay ? CalendarEntryPacketKind.AllDay : CalendarEntryPacketKind.Normal,
					Subject = Input.Subject,
					Description = description,
					Location = Input.Location,
					Date = { From = Input.Date_From.WithTimeZone(TargetTimeZone.Value), Till = Input.Date_Till.WithTimeZone(TargetTimeZone.Value) },
					Created = { At = Input.Created_At.WithTimeZone(TargetTimeZone.Value), By = PolymorphicIds.FromUser(createdById) },
					Updated = { At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value) }
				}
			}.CreateIfValid();
			yield return calendarEntryPacketFrame!;
		}
		// Reuses the id from GetTaskAndCalendarEntryTemplateId, so calendar and task categories
		// come from the same template lookup on CategoryId.
		if (FlagOptions.IsEnabled(Include_CalendarEntryCategoryParticipatingCalendarEntry) && entityName == MigrationDbContextTables.CalendarEntryPacket)
		{
			Frame<CalendarEntryCategoryParticipatingEntityPacket>? calendarEntryCategoryParticipatingEntityPacketFrame = new Frame<CalendarEntryCategoryParticipatingEntityPacket>()
			{
				Original = new()
				{
					Status = status,
					Id = taskEntryId,
					CalendarEntryCategory = { Id = taskEntryCategoryId },
					Participant = { Type = MigrationDbContextTables.CalendarEntryPacket, Id = taskEntryId },
					Created = { At = Input.Created_At.WithTimeZone(TargetTimeZone.Value), By = PolymorphicIds.FromUser(createdById) },
					Updated = { At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value) }
				}
			}.CreateIfValid();
			yield return calendarEntryCategoryParticipatingEntityPacketFrame!;
		}
		// The participating user is the assigned timekeeper, recorded with participant type
		// UserPacket. Calendar rows reuse the same assignee id that task rows use for assignment.
		if (FlagOptions.IsEnabled(Include_CalendarEntryParticipatingUser) && entityName == MigrationDbContextTables.CalendarEntryPacket)
		{
			Frame<CalendarEntryParticipatingEntityPacket>? calendarEntryParticipatingEntityPacketFrame = new Frame<CalendarEntryParticipatingEntityPacket>()
			{
				Original = new()
				{
					Status = status,
					Id = taskEntryId,
					CalendarEntry = { Id = taskEntryId },
					Participant = { Type = MigrationDbContextTables.UserPacket, Id = taskEntryAssignedToId },
					Created = { At = Input.Created_At.WithTimeZone(TargetTimeZone.Value), By = PolymorphicIds.FromUser(createdById) },
					Updated = { At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value) }
				}
			}.CreateIfValid();
			yield return calendarEntryParticipatingEntityPacketFrame!;
		}
		// Same matter link as on the task side, but keyed through CalendarEntry instead of
		// TaskEntry.
		if (FlagOptions.IsEnabled(Include_CalendarEntryRelatedMatter) && entityName == MigrationDbContextTables.CalendarEntryPacket)
		{
			Frame<CalendarEntryRelatedEntityPacket>? calendarEntryRelatedEntityPacketFrame = new Frame<CalendarEntryRelatedEntityPacket>()
			{
				Original = new()
				{
					Status = status,
					Id = taskEntryId,
					CalendarEntry = { Id = taskEntryId },
					RelatedTo = PolymorphicIds.From(matterId, MigrationDbContextTables.MatterPacket),
					Created = { At = Input.Created_At.WithTimeZone(TargetTimeZone.Value), By = PolymorphicIds.FromUser(createdById) },
					Updated = { At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value) }
				}
			}.CreateIfValid();
			yield return calendarEntryRelatedEntityPacketFrame!;
		}
		// Mirrors the task-side reminder link with the participant typed as CalendarEntryPacket.
		// It pairs with the reminder packet emitted above under the same id.
		if (FlagOptions.IsEnabled(Include_ReminderRelatedCalendarEntry) && entityName == MigrationDbContextTables.CalendarEntryPacket)
		{
			Frame<ReminderParticipatingEntityPacket>? reminderParticipatingEntityPacketFrame = new Frame<ReminderParticipatingEntityPacket>()
			{
				Original = new()
				{
					Status = status,
					Id = taskEntryId,
					Reminder = { Id = taskEntryId },
					Participant = { Type = MigrationDbContextTables.CalendarEntryPacket, Id = taskEntryId },
					Created = { At = Input.Created_At.WithTimeZone(TargetTimeZone.Value), By = PolymorphicIds.FromUser(createdById) },
					Updated = { At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value) }
				}
			}.CreateIfValid();
			yield return reminderParticipatingEntityPacketFrame!;
		}
	}
}
