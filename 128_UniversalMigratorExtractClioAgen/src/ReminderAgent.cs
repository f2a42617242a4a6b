/*
 * Turns each reminder into migration packets. These are an optional link to the task or calendar
 * entry it concerns, the reminder itself with a computed remind-at time, and at most one
 * participant record. The subject is looked up first because the reminder time is derived from the
 * subject's due or start time. The participant comes from two lookups: from the notification
 * method id to the method, then from the method to its owner.
 */
namespace UniversalMigrator.Extract.Clio.Agents;

class ReminderAgent : Agent<ReminderJson, Include_Any>
{
	/// <summary>
	/// Of the synchronizers, only the ApiClient of Reminders is read, in GetItemsAsync, to choose
	/// where items come from.
	/// </summary>
	public required ReminderSynchronizer      Reminders             { protected get; init; }
	public required TaskEntrySynchronizer      TaskEntries           { protected get; init; }
	public required CalendarEntrySynchronizer  CalendarEntries       { protected get; init; }

	/// <summary>
	/// Each include flag gates one packet kind on its own, so any mix of packets can be emitted for
	/// a reminder.
	/// </summary>
	public required Include_Reminder                        Include_Reminder                        { protected get; init; }
	public required Include_ReminderParticipatingUser       Include_ReminderParticipatingUser       { protected get; init; }
	public required Include_ReminderParticipatingContact   Include_ReminderParticipatingContact   { protected get; init; }
	public required Include_ReminderParticipatingEmailAddress Include_ReminderParticipatingEmailAddress { protected get; init; }
	public required Include_ReminderRelatedTaskEntry        Include_ReminderRelatedTaskEntry        { protected get; init; }
	public required Include_ReminderRelatedCalendarEntry    Include_ReminderRelatedCalendarEntry    { protected get; init; }

	public required NotificationMethodApiCache       NotificationMethods { protected get; init; }
	public required NotificationMethod_To_Owner_ApiCache NotificationOwners  { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(ReminderJson Input, QueryExtractorInputContext InputContext, CachedApiClient ApiClient)
	{
		// This string is the Id of every packet emitted for the reminder, which ties them
		// together.
		var reminderId = $"{Input.Id}";

		// Stays null when the subject is neither a task nor a calendar entry, or when the cache
		// lookup yields nothing; remindAt is then null too.
		DateTimeOffset? subjectsStartDate = default;
		if (Input.Subject is { Type: PolymorphicObjectType.Task })
		{
			var taskId = Input.Subject.Id;
			if (await ApiClient.Tasks.Cache.WhereJsonAsync(taskId).DefaultAwait() is { } task)
				subjectsStartDate = task.Due_At;
			if (Include_ReminderRelatedTaskEntry.IsEnabled())
			{
				var taskEntryId = $"{taskId}";
				// This link depends only on the subject id, so it is still emitted when the task
				// lookup above found nothing.
				yield return new Frame<ReminderRelatedEntityPacket>
				{
					Original =
					{
						Id       = reminderId,
						Reminder =
						{
							Id = reminderId
						},
						RelatedTo = PolymorphicIds.From(taskEntryId, MigrationDbContextTables.TaskEntryPacket),
					},
				}.Create();
			}
		}
		else if (Input.Subject is { Type: PolymorphicObjectType.CalendarEntry })
		{
			var calendarEntryId = $"{Input.Subject.Id}";
			if (await ApiClient.CalendarEntries.Cache.WhereJsonAsync(calendarEntryId).DefaultAwait() is { } calendar)
				subjectsStartDate = calendar.Start_At;
			if (Include_ReminderRelatedCalendarEntry.IsEnabled())
			{
				yield return new Frame<ReminderRelatedEntityPacket>
				{
					Original =
					{
						Id       = reminderId,
						Reminder =
						{
							Id = reminderId
						},
						RelatedTo = PolymorphicIds.From(calendarEntryId, MigrationDbContextTables.CalendarEntryPacket),
					},
				}.Create();
			}
		}

		if (Include_Reminder.IsEnabled())
		{
			// Lifted arithmetic keeps null as null; otherwise a start of 10:00 with Duration 15
			// gives 09:45.
			DateTimeOffset? remindAt = subjectsStartDate - TimeSpan.FromMinutes(Input.Duration);
			yield return new Frame<ReminderPacket>
			{
				Original =
				{
					Id        = reminderId,
					Remind_At = remindAt,
				},
				Source =
				{
					Content = Serialize(Input),
				},
			}.WithMeta(Input).Create();
		}

		var noficationMethod = NotificationMethods.ById.TryGetValue(Input.Notification_Method?.Id);
		// The owner's runtime type decides which participant branch below applies.
		var participant      = NotificationOwners.ById.TryGetValue(noficationMethod);

		// Only the first matching branch runs. A user owner with the user include disabled falls
		// through, skips the contact test, and can still get an email packet if the method is
		// email.
		if (Include_ReminderParticipatingUser.IsEnabled() && participant is UserJson user)
		{
			yield return new Frame<ReminderParticipatingEntityPacket>
			{
				Original =
				{
					Id       = reminderId,
					Reminder =
					{
						Id = reminderId
					},
					Participant =
					{
						Type = MigrationDbContextTables.UserPacket,
						Id   = $"{user.Id}",
					},
				},
			}.Create();
		}
		else if (Include_ReminderParticipatingContact.IsEnabled() && participant is ContactJson contact)
		{
			yield return new Frame<ReminderParticipatingEntityPacket>
			{
				Original =
				{
					Id       = reminderId,
					Reminder =
					{
						Id = reminderId
					},
					Participant =
					{
						Type = MigrationDbContextTables.ContactPacket,
						Id   = $"{contact.Id}",
					},
				},
			}.Create();
		}
		else if (Include_ReminderParticipatingEmailAddress.IsEnabled() && Input.Notification_Method is { Type: NotificationMethodType.EMail })
		{
			// A missing address is written as an empty string rather than null.
			yield return new Frame<ReminderParticipatingEmailPacket>
			{
				Original =
				{
					Id       = reminderId,
					Reminder =
					{
						Id = reminderId
					},
					Participant =
					{
						Email = Input.Notification_Method?.EMail_Address ?? "",
					},
				},
			}.Create();
		}
	}

	protected override IAsyncEnumerable<ReminderJson> GetItemsAsync(CancellationToken Token)
	{
		var items = base.GetItemsAsync(Token);
		// When a client exists, its reminder cache replaces the base source entirely instead of
		// adding to it.
		if (Reminders.ApiClient is { } apiClient)
			items = apiClient.Reminders.Cache.WhereEnumerableAsync();
		return items;
	}
}
