/*
 * Links a calendar category to a participant, and is valid only when the base packet, category id
 * and participant are all valid.
 */
#nullable enable
namespace UniversalMigrator.Storage;

public class CalendarEntryCategoryParticipatingEntityPacket : Packet
{
    public CalendarEntryCategoryPacketId CalendarEntryCategory { get; set; } = new();
    public PolymorphicIdKindRole Participant { get; set; } = new();
    public override bool IsValid() => base.IsValid() && CalendarEntryCategory.IsValid() && Participant.IsValid();

}
