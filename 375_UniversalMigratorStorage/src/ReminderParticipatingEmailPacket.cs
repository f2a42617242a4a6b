/*
 * A reminder participation whose participant is an e-mail participant.
 */
#nullable enable
namespace UniversalMigrator.Storage;

public class ReminderParticipatingEmailPacket : ReminderParticipatingPacket
{
    public EmailParticipant Participant { get; set; } = new();
}
