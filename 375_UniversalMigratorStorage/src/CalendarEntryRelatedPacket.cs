/*
 * Base for calendar relations, which is valid only with a valid calendar entry id.
 */
#nullable enable
namespace UniversalMigrator.Storage;

public abstract class CalendarEntryRelatedPacket : Packet
{
    public CalendarEntryPacketId CalendarEntry { get; set; } = new();
    public override bool IsValid() => base.IsValid() && CalendarEntry.IsValid();
}
