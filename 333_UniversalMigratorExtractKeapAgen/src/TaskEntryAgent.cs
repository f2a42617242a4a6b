/*
 * Turns each cached task record into packets. Records that TaskEntryJsonTypes.IsAppointment
 * accepts become a calendar entry, its related contact and participant links for the contact and
 * the user. Other records become a task entry, its related contact and its assigned user. Each
 * packet is emitted only when its include setting allows it, and every packet uses the record id.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Keap.Agents;
using UniversalMigrator.Connectivity.Keap;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Keap.Agents;

internal class TaskEntryAgent : Agent<TaskEntryJson, Include_Any>
{
	/// <summary>
	/// The task-path settings below are each checked with IsEnabled before their packet is built.
	/// </summary>
	public required Include_TaskEntry Include_TaskEntry { protected get; init; }
	public required Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { protected get; init; }
	public required Include_TaskEntryRelatedContact Include_TaskEntryRelatedContact { protected get; init; }

	/// <summary>
	/// These settings govern the appointment path, where the participating settings are checked per
	/// participant type rather than simply enabled.
	/// </summary>
	public required Include_CalendarEntry Include_CalendarEntry { protected get; init; }
	public required Include_CalendarEntryRelatedContact Include_CalendarEntryRelatedContact { protected get; init; }
	public required Include_CalendarEntryParticipatingContact Include_CalendarEntryParticipatingContact { protected get; init; }
	public required Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { protected get; init; }

	public required JsonCache<TaskEntryJson> Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(TaskEntryJson Input, QueryExtractorInputContext InputContext)
	{
		// This text id names the entry itself and is also the entry reference inside every link
		// packet built from the record.
		string id = $"{Input.Id}";
		// Appointments end at the yield break below, so a record never yields both calendar and
		// task packets.
		if (TaskEntryJsonTypes.IsAppointment(Input))
		{
			if (Include_CalendarEntry.IsEnabled())
			{
				yield return new Frame<CalendarEntryPacket>()
				{
					Original =
					{
						Id = id,
						Subject = Input.Title ?? "",
						Description = TextMember.FromText(Input.Description ?? ""),
						Date = { From = Input.Due_Date, Till = Input.Completion_Date },
						Created = { At = Input.Date_Created },
						Updated = { At = Input.Last_Updated },
					},
					Source = { Content = Serialize(Input) },
				}.Create();
			}

			if (Include_CalendarEntryRelatedContact.IsEnabled())
			{
				yield return new Frame<CalendarEntryRelatedEntityPacket>()
				{
					Original = { Id = id, CalendarEntry = { Id = id }, RelatedTo = PolymorphicIds.From(GetContactId(Input.Contact?.Id), MigrationDbContextTables.ContactPacket) },
				}.CreateIfValid();
			}

			// Each participant link gets its own id, built from the entry id and the name; for
			// entry id 42 the two ids come from AggregateId("42", "contact") and AggregateId("42",
			// "user").
			foreach ((string other_name, string other_type, string other_id) in new[]
			{
				("contact", MigrationDbContextTables.ContactPacket, GetContactId(Input.Contact?.Id)),
				("user", MigrationDbContextTables.UserPacket, $"{Input.User_Id}"),
			})
			{
				// A link is emitted when either participating setting includes the current
				// participant's table, tested through Includes_Child with that table name.
				bool include_user_or_contact = Include_CalendarEntryParticipatingContact.Includes_Child(other_type) || Include_CalendarEntryParticipatingUser.Includes_Child(other_type);
				if (include_user_or_contact)
				{
					yield return new Frame<CalendarEntryParticipatingEntityPacket>()
					{
						Original =
						{
							Id = Frame.AggregateId(id, other_name),
							CalendarEntry = { Id = id },
							Participant = { Type = other_type, Id = other_id },
						},
					}.CreateIfValid();
				}
			}

			yield break;
		}

		// Only records that are not appointments reach this point.
		if (Include_TaskEntry.IsEnabled())
		{
			// Stage follows Completed: true gives Complete and false gives Incomplete, while
			// Completion_Date is stored separately.
			yield return new Frame<TaskEntryPacket>()
			{
				Original =
				{
					Id = id,
					Stage = Input.Completed ? TaskEntryPacketStage.Complete : TaskEntryPacketStage.Incomplete,
					Subject = Input.Title ?? "",
					Description = TextMember.FromText(Input.Description),
					Due = { At = Input.Due_Date },
					Completed = { At = Input.Completion_Date },
					Created = { At = Input.Date_Created },
					Updated = { At = Input.Last_Updated },
				},
				Source = { Content = Serialize(Input) },
			}.Create();
		}

		if (Include_TaskEntryRelatedContact.IsEnabled())
		{
			yield return new Frame<TaskEntryRelatedEntityPacket>()
			{
				Original = { Id = id, TaskEntry = { Id = id }, RelatedTo = PolymorphicIds.From(GetContactId(Input.Contact?.Id), MigrationDbContextTables.ContactPacket) },
			}.CreateIfValid();
		}

		// The assigned user comes from User_Id in text form, whatever the record's contact holds.
		if (Include_TaskEntryAssignedToUser.IsEnabled())
		{
			yield return new Frame<TaskEntryAssignedToEntityPacket>()
			{
				Original = { Id = id, TaskEntry = { Id = id }, AssignedTo = PolymorphicIds.FromUser($"{Input.User_Id}") },
			}.CreateIfValid();
		}
	}

	protected override IAsyncEnumerable<TaskEntryJson> GetItemsAsync(CancellationToken Token) => Cache;
}
