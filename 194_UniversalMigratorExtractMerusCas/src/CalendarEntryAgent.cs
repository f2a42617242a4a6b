/*
 * Turns each cached calendar entry record into a stream of migration packets: the entry itself,
 * its category link, its related matter, one related-contact link per listed contact, and one
 * participant packet per assignee. The items come straight from the injected entry cache. Each
 * packet kind is emitted only when its matching Include option is enabled. Assignees are
 * classified in priority order (known user, then contact, then bare email address), so each
 * assignee yields at most one participant packet.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.MerusCase.Caching;
using UniversalMigrator.Connectivity.MerusCase;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.MerusCase.Agents;

internal class CalendarEntryAgent : Agent<CalendarEntryItemJson, Include_Any>
{
	public required Include_CalendarEntry Include_CalendarEntry { protected get; init; }

	public required Include_CalendarEntryCategoryParticipatingCalendarEntry Include_CalendarEntryCategoryParticipatingCalendarEntry { protected get; init; }

	public required Include_CalendarEntryRelatedContact Include_CalendarEntryRelatedContact { protected get; init; }

	public required Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { protected get; init; }

	public required Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { protected get; init; }

	public required Include_CalendarEntryParticipatingContact Include_CalendarEntryParticipatingContact { protected get; init; }

	public required Include_CalendarEntryParticipatingEmailAddress Include_CalendarEntryParticipatingEmailAddress { protected get; init; }

	public required CalendarEntryItemApiCache Cache { protected get; init; }

	public required UserListApiCache Users { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(CalendarEntryItemJson Header, QueryExtractorInputContext InputContext, ApiClient ApiClient)
	{
		// A null record, or one whose Event is not a CalendarEntryItemJsonData, produces no
		// packets at all.
		if (Header?.Event is CalendarEntryItemJsonData Event) {
			// This event id is the key shared by every packet below; link and participant ids are
			// aggregated from it.
			string id = $"{Event.Id}";

			if (Include_CalendarEntry.IsEnabled()) {
				var Source = new Frame<CalendarEntryPacket>
				{
					Original = {
						Id = id,
						Subject = Event.Event_Title ?? string.Empty,
						Description = (Event.Notes ?? string.Empty).FromText(),
						Location = Event.Where ?? string.Empty,
						Date = {
							From = Event.Event_Date_Start,
							Till = Event.Event_Date_End
						},
						IsPrivate = Event.Is_Private != 0,
						Created = { At = Event.Created },
						Updated = { At = Event.Modified }
					}
				};

				// The raw serialized event is stored alongside the mapped fields.
				Source.Source.Content = Event.Serialize();

				var Destination = Source.Create();

				yield return Destination;
			}

			if (Include_CalendarEntryCategoryParticipatingCalendarEntry.IsEnabled()) {
				var Source = new Frame<CalendarEntryCategoryParticipatingEntityPacket>
				{
					Original = {
						Id = id,
						CalendarEntryCategory = { Id = $"{Event.Event_Type_Id}" },
						Participant = {
							Type = MigrationDbContextTables.CalendarEntryPacket,
							Id = id
						}
					}
				};

				var Destination = Source.CreateIfValid();

				yield return Destination;
			}

			if (Include_CalendarEntryRelatedMatter.IsEnabled()) {
				string
					relatedToId = $"{Event.Case_File_Id}",
					relatedToType = MigrationDbContextTables.MatterPacket;

				var Source = new Frame<CalendarEntryRelatedEntityPacket>
				{
					Original = {
						Id = Frame.AggregateId(id, MigrationDbContextTables.MatterPacket),
						CalendarEntry = { Id = id },
						RelatedTo = PolymorphicIds.From(relatedToId, relatedToType)
					}
				};

				var Destination = Source.CreateIfValid();

				yield return Destination;
			}

			if (Include_CalendarEntryRelatedContact.IsEnabled()) {
				foreach (var Contact in Event.Contacts.EmptyIfNull()) {
					string
						contactId = $"{Contact.Contact_Id}",
						relatedToId = contactId,
						relatedToType = MigrationDbContextTables.ContactPacket;

					var Source = new Frame<CalendarEntryRelatedEntityPacket>
					{
						Original = {
							Id = Frame.AggregateId(id, MigrationDbContextTables.ContactPacket, contactId),
							CalendarEntry = { Id = id },
							RelatedTo = PolymorphicIds.From(relatedToId, relatedToType)
						}
					};

					var Destination = Source.CreateIfValid();

					yield return Destination;
				}
			}

			// Each assignee's dictionary key goes into the participant packet id, keeping ids
			// unique within the entry.
			foreach (var (relatedUserId, relatedUser) in Event.Assignees.EmptyIfNull()) {
				string frameId = Frame.AggregateId(id, relatedUserId);

				// An assignee counts as a user only if User_Id parses to a long that is found in
				// the Users cache; a User_Id that fails either test falls through to the contact
				// and email checks.
				if (relatedUser.User_Id.Parse().AsLong().TryGetValue() is long userId && Users.ById.TryGetValue(userId) is not null) {
					if (Include_CalendarEntryParticipatingUser.IsEnabled()) {
						var Source = new Frame<CalendarEntryParticipatingEntityPacket>
						{
							Original = {
								Id = frameId,
								CalendarEntry = { Id = id },
								Participant = {
									Type = MigrationDbContextTables.UserPacket,
									Id = $"{relatedUser.User_Id}"
								}
							}
						};
						var Destination = Source.Create();
						yield return Destination;
					}
					// The continue runs even when user packets are disabled, so a matched user is
					// never also emitted as a contact or email participant.
					continue;
				}

				if (relatedUser.Contact_Id is long contactId) {
					if (Include_CalendarEntryParticipatingContact.IsEnabled()) {
						var Source = new Frame<CalendarEntryParticipatingEntityPacket>
						{
							Original = {
								Id = frameId,
								CalendarEntry = { Id = id },
								Participant = {
									Type = MigrationDbContextTables.ContactPacket,
									Id = $"{contactId}"
								}
							}
						};
						var Destination = Source.Create();
						yield return Destination;
					}
					continue;
				}

				// Reached only when the assignee matched neither a known user nor a contact id.
				if (relatedUser.Email.IsNotBlank()) {
					if (Include_CalendarEntryParticipatingEmailAddress.IsEnabled()) {
						var Source = new Frame<CalendarEntryParticipatingEmailAddressPacket>
						{
							Original = {
								Id = frameId,
								CalendarEntry = { Id = id },
								Participant = {
									Email = relatedUser.Email ?? throw new(),
									Name = new[] {
										relatedUser.First_Name,
										relatedUser.Last_Name
									}.WhereIsNotBlank().JoinSpace()
								}
							}
						};
						var Destination = Source.Create();
						yield return Destination;
					}
				}
			}
		}
	}

	protected override IAsyncEnumerable<CalendarEntryItemJson> GetItemsAsync(CancellationToken Token)
	{
		// The cache itself is returned as the asynchronous item source.
		return Cache;
	}
}
