/*
 * Turns each event record from the event query into storage frames, in this order: a category
 * link, the calendar entry itself, one participant link per attendee and one related-matter link
 * per matter. Each kind of frame is emitted only when its own include switch is enabled. All of
 * them share the entry id derived from the event's Uuid, which is how the links point back to the
 * entry. The injected query object serves as the stream of items to convert.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.LegalServer.Agents;
using UniversalMigrator.Connectivity.LegalServer;
using UniversalMigrator.Data;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Mapper;

namespace UniversalMigrator.Extract.LegalServer.Agents
{
	class CalendarEntryAgent : Agent<EventJson, Include_Any>
	{
		public required Include_CalendarEntryCategoryParticipatingCalendarEntry Include_CalendarEntryCategoryParticipatingCalendarEntry
		{
			protected get; init;
		}
		public required Include_CalendarEntry Include_CalendarEntry { protected get; init; }
		public required Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser
		{
			protected get; init;
		}
		public required Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { protected get; init; }
		public required EventApiQuery Cache { protected get; init; }

		protected override async IAsyncEnumerable<object> ConvertItemAsync(EventJson Input, AgentContext InputContext)
		{
			string CalendarEntryId = GetCalendarEntryId(Input.Uuid);

			{
				// The participant type is the calendar-entry table, and the participant id is the
				// entry's own id, so the category link attaches the category to this entry.
				string ParticipantType = MigrationDbContextTables.CalendarEntryPacket;

				if (Include_CalendarEntryCategoryParticipatingCalendarEntry.IsEnabled())
				{
					// Event_Type may be null; the null-conditional then passes null to
					// GetCalendarEntryCategoryId instead of throwing.
					yield return new Frame<CalendarEntryCategoryParticipatingEntityPacket>
					{
						Original =
						{
							Id = CalendarEntryId,
							CalendarEntryCategory = { Id = GetCalendarEntryCategoryId(Input.Event_Type?.Lookup_Value_Uuid) },
							Participant =
							{
								Type = ParticipantType,
								Id = CalendarEntryId
							}
						}
					}.CreateIfValid();
				}
			}

			if (Include_CalendarEntry.IsEnabled())
			{
				// A missing Title or Location becomes an empty string, and DisplayOrder takes the
				// event's numeric Id. Source keeps the serialized raw event and its view URL.
				yield return new Frame<CalendarEntryPacket>
				{
					Original =
					{
						Id = CalendarEntryId,
						Kind = CalendarEntryPacketKind.IsAllDay(Input.All_Day_Event),
						DisplayOrder = Input.Id,
						Subject = Input.Title ?? string.Empty,
						Location = Input.Location ?? string.Empty,
						Date =
						{
							From = Input.Start_DateTime,
							Till = Input.End_DateTime
						},
						IsPrivate = Input.Private_Event,
					},
						Source =
					{
						Content = Serialize(Input),
						View_Url = GetViewUrl(Input)
					}
				}.Create();
			}

			if (Include_CalendarEntryParticipatingUser.IsEnabled())
			{
				// EmptyIfNull makes a null attendee list produce no participant frames rather than
				// fail.
				foreach (UserReferenceJson AttendeeReference in Input.Attendees.EmptyIfNull())
				{
					(string AttendeeId, string AttendeeType) = PolymorphicIds
						.FirstValidOrBlank([(GetUserId(AttendeeReference.Uuid), MigrationDbContextTables.UserPacket)])
						;
					// AggregateId combines the entry id and the attendee id, so each
					// entry–attendee pair gets its own frame id. The id and type come from
					// FirstValidOrBlank over a single user candidate.
					yield return new Frame<CalendarEntryParticipatingEntityPacket>
					{
						Original =
						{
							Id = Frame.AggregateId(CalendarEntryId, AttendeeId),
							CalendarEntry = { Id = CalendarEntryId },
							Participant =
							{
								Type = AttendeeType,
								Id = AttendeeId,
							}
						}
					}.Create();
				}
			}

			if (Include_CalendarEntryRelatedMatter.IsEnabled())
			{
				// As with attendees, a null matter list yields nothing, and each matter gets its
				// own link frame.
				foreach (MatterReferenceJson MatterReference in Input.Matters.EmptyIfNull())
				{
					(string MatterId, string MatterType) = PolymorphicIds
						.FirstValidOrBlank([(GetMatterId(MatterReference.Uuid), MigrationDbContextTables.MatterPacket)])
						;
					yield return new Frame<CalendarEntryRelatedEntityPacket>
					{
						Original =
						{
							Id = Frame.AggregateId(CalendarEntryId, MatterId),
							CalendarEntry = { Id = CalendarEntryId },
							RelatedTo = PolymorphicIds.From(MatterId, MatterType)
						}
					}.Create();
				}
			}
		}

		#region Cache
		/// <summary>
		/// The query is returned as the item stream, without wrapping.
		/// </summary>
		protected override IAsyncEnumerable<EventJson> GetItemsAsync(CancellationToken Token) => Cache;
		#endregion Cache
	}
}
