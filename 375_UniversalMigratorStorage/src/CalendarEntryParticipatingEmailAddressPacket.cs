/*
 * A calendar participation whose participant is an e-mail participant.
 */
#nullable enable
namespace UniversalMigrator.Storage;

public class CalendarEntryParticipatingEmailAddressPacket : CalendarEntryParticipatingPacket
{
    public EmailParticipant Participant { get; set; } = new();
}
