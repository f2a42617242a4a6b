/*
 * Extracts calendar entries from the Tallerel API into migration packets. GetItemsAsync lists
 * events in the configured date range through the default API client. ConvertItemAsync refetches
 * each event by id and skips events that have a project id. For each remaining event it yields an
 * entry packet, a related-matter packet and one participant packet per attendee, each gated by its
 * include setting. All of these packets key off one id built from the event's identifiers.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Tallerel;
using UniversalMigrator.Storage;
using Path = System.IO.Path;

namespace UniversalMigrator.Extract.Tallerel.Agents;

internal class CalendarEntryAgent : Agent<EventAndOwnerJson, Include_Any>
{
	public required Include_CalendarEntry Include_CalendarEntry { protected get; init; }

	public required Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { protected get; init; }

	public required Include_CalendarEntryRelatedContact Include_CalendarEntryParticipatingContact { protected get; init; }

	public required Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { protected get; init; }

	public required Include_CalendarEntry_DateRange Include_CalendarEntry_DateRange { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(EventAndOwnerJson OriginalInput, QueryExtractorInputContext InputContext, AgentContext AgentContext)
	{
		var calendarEvent	= OriginalInput.Event;

		if (OriginalInput.Event.CalendarEventId is { } eventId)
		{
			// Reloads the full event by id; if the lookup returns null, the listed copy is used
			// instead.
			var queryEvent		= await AgentContext.ApiClient.CalendarEntry.GetAsync(eventId).DefaultAwait();

			calendarEvent		= queryEvent ?? calendarEvent;
		}

		if (calendarEvent?.ProjectId is not null || calendarEvent is null)
			yield break;

		// Missing unique or calendar ids become empty strings, so the aggregate id is still built
		// and stays the same across runs.
		var id				= Frame.AggregateId($"{calendarEvent!.CreatorId}", calendarEvent.EventUniqueId ?? "", calendarEvent.CalendarEventId ?? "");

		if (Include_CalendarEntry.IsEnabled())
		{
			var frame			= new Frame<CalendarEntryPacket>()
			{
				Original =
				{
					Id			= id,
					Kind		= CalendarEntryPacketKind.IsAllDay(calendarEvent.AllDay),
					Subject		= calendarEvent.Title ?? "",
					Description	= TextMember.FromText(calendarEvent.Notes ?? ""),
					Location	= calendarEvent.Location ?? "",
					Date		=
					{
						From		= calendarEvent.Start,
						Till		= calendarEvent.End
					},
					Created		=
					{
						By			= PolymorphicIds.FromUser($"{calendarEvent.CreatorId}")
					}
				},
				Source =
				{
					Content		= Serialize(calendarEvent),
					View_Url	= GetViewUrl(calendarEvent)
				}
			};

			yield return frame.Create();
		}

		if (Include_CalendarEntryRelatedMatter.IsEnabled())
		{
			var frame			= new Frame<CalendarEntryRelatedEntityPacket>()
			{
				Original =
				{
					Id			= id,
					CalendarEntry	=
					{
						Id			= id
					},
					RelatedTo	= PolymorphicIds.From($"{calendarEvent.ProjectId}", MigrationDbContextTables.MatterPacket)
				}
			};

			yield return frame.CreateIfValid();
		}

		// Finish migrating the child packets if needed...
		foreach (var attendee in calendarEvent.Attendees.EmptyIfNull())
		{
			// Tries the attendee's user id first, then the person id as a contact; the chosen type
			// decides whether either participant include accepts the attendee, otherwise it is
			// skipped.
			var (UserId, TypeName)	= PolymorphicIds.FirstValidOrBlank(new []
			{
				( Id: $"{attendee.UserId}", TypeName: MigrationDbContextTables.UserPacket ),
				( Id: $"{attendee.PersonId}", TypeName: MigrationDbContextTables.ContactPacket ),
			});

			// Invalid?
			if (!Include_CalendarEntryParticipatingContact.Includes_Child( TypeName ) &&
				!Include_CalendarEntryParticipatingUser.Includes_Child( TypeName ))
				continue;

			var frame			= new Frame<CalendarEntryParticipatingEntityPacket>()
			{
				Original =
				{
					Id			= Frame.AggregateId(id, $"{attendee.Id}"),
					CalendarEntry	=
					{
						Id			= id
					},
					Participant =
					{
						Type		= TypeName,
						Id			= UserId,
					}
				}
			};

			yield return frame.CreateIfValid();
		}
	}

	protected override async IAsyncEnumerable<EventAndOwnerJson> GetItemsAsync(CancellationToken Token)
	{
		// The range comes from the include settings and is converted to UTC for the list call
		// below.
		var (From, Till)					= Include_CalendarEntry_DateRange.DateRange_Computed();

		var client							= ApiClients.DefaultClient;

		// Without a default client no events are listed, so nothing is converted.
		if (client is null)
			yield break;

		await foreach (var item in client.CalendarEntry.ListAsync(From.UtcDateTime, Till.UtcDateTime, Token).DefaultAwait())
			yield return item;
	}
}
