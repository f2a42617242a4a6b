/*
 * Base for calendar participations, which is valid only with a valid calendar entry id; the stage
 * is optional.
 */
#nullable enable
namespace UniversalMigrator.Storage;

public abstract class CalendarEntryParticipatingPacket : Packet
{
    public CalendarEntryPacketId CalendarEntry { get; set; } = new();
    public CalendarEntryParticipatingPacketStage? Stage { get; set; }
    public override bool IsValid() => base.IsValid() && CalendarEntry.IsValid();
}
