/*
 * A packet holding an optional time to remind at.
 */
#nullable enable
namespace UniversalMigrator.Storage;

public class ReminderPacket : Packet
{
    public DateTimeOffset? Remind_At { get; set; }
}
