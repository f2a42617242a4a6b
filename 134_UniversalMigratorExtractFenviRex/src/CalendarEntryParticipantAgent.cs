/*
 * Turns each calendar attendee record from the Cache query into migration packets.
 * ConvertItemAsync first sorts the participant into one of three types: a user, a contact, or a
 * bare email address. It then asks each of the three include objects whether it accepts that type.
 * The first two gates emit a participating-entity packet that points at the linked participant id.
 * The third emits an email-address packet that carries the attendee's address and display name.
 * Every packet stores the serialized input as its source content.
 */
using CYNOVIA.FenviRex;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.FenviRex.Agents;
using UniversalMigrator.Storage;
namespace UniversalMigrator.Extract.FenviRex.Agents;

internal class CalendarEntryParticipantAgent : Agent<CalendarAppointmentAttendeeJson, Include_Any>
{
	public required Include_CalendarEntryParticipatingContact Include_CalendarEntryParticipatingContact { protected get; init; }
	public required Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { protected get; init; }
	public required Include_CalendarEntryParticipatingEmailAddress Include_CalendarEntryParticipatingEmailAddress { protected get; init; }
	public required UserApiCache_ByContactId ParticipantToUsers { protected get; init; }
	public required CalendarAppointmentAttendeeApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(CalendarAppointmentAttendeeJson Input, QueryExtractorInputContext InputContext)
	{
		// If the id is null, interpolation yields an empty string, so the packet id is never null.
		var participantId = $"{Input.Id}";
		var appointmentId = Input.Links?.Appointment ?? String.Empty;
		// A missing participant link likewise becomes an empty string rather than null.
		var participantLinkId = $"{Input.Links?.Participant}";
		var participantType = String.Empty;
		// The order of these checks matters. A link that IsParticipantUser accepts is typed as a
		// user even though it is also non-null. Any other non-null link counts as a contact. With
		// no link at all, only the email address identifies the attendee.
		if (IsParticipantUser(this.ParticipantToUsers, Input.Links?.Participant))
		{
			participantType = MigrationDbContextTables.UserPacket;
		}
		else if (Input.Links?.Participant != null)
		{
			participantType = MigrationDbContextTables.ContactPacket;
		}
		else
		{
			participantType = MigrationDbContextTables.CalendarEntryParticipatingEmailAddressPacket;
		}

		// Each gate is tested separately against the computed type, so one attendee can yield up
		// to three packets when several gates accept it.
		if (this.Include_CalendarEntryParticipatingUser.Includes_Child(participantType))
		{
			yield return new Frame<CalendarEntryParticipatingEntityPacket>()
			{
				Original =
				{
					Id = participantId,
					CalendarEntry = { Id = appointmentId },
					Participant =
					{
						Type = participantType,
						Id = participantLinkId
					},
					Created = { At = Input.CreatedTimestamp },
					Updated = { At = Input.ModifiedTimestamp },
				},
				Source = { Content = Serialize(Input) }
			}
			.Create();
		}

		if (this.Include_CalendarEntryParticipatingContact.Includes_Child(participantType))
		{
			yield return new Frame<CalendarEntryParticipatingEntityPacket>()
			{
				Original =
				{
					Id = participantId,
					CalendarEntry = { Id = appointmentId },
					Participant =
					{
						Type = participantType,
						Id = participantLinkId
					},
					Created = { At = Input.CreatedTimestamp },
					Updated = { At = Input.ModifiedTimestamp },
				},
				Source = { Content = Serialize(Input) }
			}
			.Create();
		}

		// This gate uses Includes_Packet, while the two above use Includes_Child.
		if (this.Include_CalendarEntryParticipatingEmailAddress.Includes_Packet(participantType))
		{
			yield return new Frame<CalendarEntryParticipatingEmailAddressPacket>()
			{
				Original =
				{
					Id = participantId,
					CalendarEntry = { Id = appointmentId },
					Participant =
					{
						Email = Input.EmailAddress ?? String.Empty,
						Name = Input.DisplayName ?? String.Empty,
					},
					Created = { At = Input.CreatedTimestamp },
					Updated = { At = Input.ModifiedTimestamp },
				},
				Source = { Content = Serialize(Input) }
			}
			.Create();
		}
	}

    protected override IAsyncEnumerable<CalendarAppointmentAttendeeJson> GetItemsAsync(CancellationToken Token) => Cache;
}
