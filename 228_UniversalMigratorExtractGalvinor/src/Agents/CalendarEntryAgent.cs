/*
 * Turns one legacy calendar entry into up to four kinds of packets, each produced only when its
 * include switch is enabled: the entry itself, a link to a related matter or contact, one record
 * per participating staff user, and the entry's membership in a category. The entry, matter and
 * client ids are resolved once at the start and shared by every section, so all packets from one
 * input point at the same entry id. Description and location text come from injected caches rather
 * than from the input row.
 */
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Galvinor.Agents;

internal class CalendarEntryAgent : Agent<Legacy.CalendarEntry, Include_Any>
{
	public required Include_CalendarEntry Include_CalendarEntry { protected get; init; }
	public required Include_CalendarEntryRelatedContact Include_CalendarEntryRelatedContact { protected get; init; }
	public required Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { protected get; init; }
	public required Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { protected get; init; }
	public required Include_CalendarEntryCategoryParticipatingCalendarEntry Include_CalendarEntryCategoryParticipatingCalendarEntry { protected get; init; }
	public required Legacy.CalendarDescriptionCache CalendarDescriptions { protected get; init; }
	public required Legacy.CalendarCodeCache LocationCache { protected get; init; }
	public required Legacy.ClientCache_ByReferenceCode ClientIds { protected get; init; }
	public required Legacy.MatterCache_ByReferenceCode MatterIds { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.CalendarEntry Input, QueryExtractorInputContext InputContext)
	{
		// Resolved before any include check because the later sections reuse these ids for their
		// keys and references.
		var entryId = GetCalendarEntryId(Input.Id);
		var matterId = GetMatterIdByReferenceCode(Input.ClientReferenceCode, Input.MatterReferenceCode, MatterIds);
		var clientId = GetClientIdByReferenceCode(Input.ClientReferenceCode, ClientIds);

		if (Include_CalendarEntry.IsEnabled())
		{
			// Every cached description row with this entry's id is concatenated with no separator,
			// in the cache's enumeration order; for example, rows "Meet " and "client" give "Meet
			// client", and no matching rows give an empty string.
			var description = string.Join(string.Empty, CalendarDescriptions.Values
			                                                                .Where(x => x.Id == Input.Id)
			                                                                .Select(x => x.Description))
			                  ?? string.Empty;
			var location = string.Empty;
			// The lookup key pairs the location code type and Unknown_M with the entry's location
			// id; only the first match's Subject is used, and a missing cache or key leaves the
			// location empty.
			if (LocationCache.ByIds?.TryGetValue((Legacy.CalendarCodeType.Location, Legacy.CalendarEntryMor.Unknown_M, Input.Location_Id)).FirstOrDefault() is { } locationCalendarCode)
			{
				location = locationCalendarCode.Subject;
			}

			var frame = new Frame<CalendarEntryPacket>
			{
				Original =
				{
					Id = entryId,
					DisplayOrder = Input.DisplayOrder,
					ReferenceCode = Input.ReferenceCode,
					Description =
					{
						Text = description
					},
					Location = location,
					Date =
					{
						From = Input.Date_From_1.WithTimeZone(TargetTimeZone.Value),
						Till = Input.Date_Till.WithTimeZone(TargetTimeZone.Value),
					},
				}
			}.Create();
			yield return frame;
		}

		if (Include_CalendarEntryRelatedContact.IsEnabled() || Include_CalendarEntryRelatedMatter.IsEnabled())
		{
			var relatedEntityType = MigrationDbContextTables.MatterPacket;
			var relatedEntityId = matterId;
			// A matter link takes precedence; the contact is chosen only when a client id exists
			// and no matter id was found.
			if (clientId.IsNotBlank() && matterId.IsBlank())
			{
				relatedEntityType = MigrationDbContextTables.ContactPacket;
				relatedEntityId = clientId;
			}

			var frame = new Frame<CalendarEntryRelatedEntityPacket>
			{
				Original =
				{
					Id = Frame.AggregateId(relatedEntityId, relatedEntityType, entryId),

					CalendarEntry =
					{
						Id = entryId
					},
					RelatedTo = PolymorphicIds.From(relatedEntityId, relatedEntityType),
				},
			}.CreateIfValid();
			// Both switches lead to the frame being built, but it is returned only if the switch
			// for the chosen type is on; with only the contact switch on, an entry that resolved
			// to a matter yields nothing here.
			if (relatedEntityType == MigrationDbContextTables.ContactPacket ? Include_CalendarEntryRelatedContact.IsEnabled() : Include_CalendarEntryRelatedMatter.IsEnabled())
			{
				yield return frame;
			}
		}

		if (Include_CalendarEntryParticipatingUser.IsEnabled())
		{
			// Distinct collapses a user listed in more than one staff slot, so each user gets at
			// most one participant packet.
			var participantIds = new[]
					{
						GetUserId(Input.Staff_Id_1),
						GetUserId(Input.Staff_Id_2),
						GetUserId(Input.Staff_Id_3),
					}.WhereIsNotBlank()
					 .Distinct();

			foreach (var participantId in participantIds)
			{
				var frame = new Frame<CalendarEntryParticipatingEntityPacket>
				{
					Original =
					{
						Id = Frame.PrefixId(entryId, participantId),

						CalendarEntry =
						{
							Id = entryId
						},
						Participant =
						{
							Type = MigrationDbContextTables.UserPacket,
							Id = participantId
						}
					}
				}.CreateIfValid();
				yield return frame;
			}
		}

		if (Include_CalendarEntryCategoryParticipatingCalendarEntry.IsEnabled())
		{
			// The record is keyed on the entry id and references the computed category id; the
			// participant is the entry itself.
			var calendarEntryCategoryIdAction = GetCalendarCategoryId(Input.CalendarEntryMor, Input.CalendarCategoryId);

			// The packet is keyed on the entry id alone, so each entry yields at most one category
			// record.
			var frame = new Frame<CalendarEntryCategoryParticipatingEntityPacket>
			{
				Original =
				{
					Id = entryId,

					CalendarEntryCategory =
					{
						Id = calendarEntryCategoryIdAction,
					},
					Participant =
					{
						Type = MigrationDbContextTables.CalendarEntryPacket,
						Id = entryId
					}
				}
			}.CreateIfValid();
			yield return frame;
		}
	}
}
