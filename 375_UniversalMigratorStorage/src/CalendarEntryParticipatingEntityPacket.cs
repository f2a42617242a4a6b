/*
 * A calendar participation whose participant is an entity reference, which must itself be valid.
 */
#nullable enable
namespace UniversalMigrator.Storage;

public class CalendarEntryParticipatingEntityPacket : CalendarEntryParticipatingPacket
{
    public PolymorphicIdKindRole Participant { get; set; } = new();
    public override bool IsValid() => base.IsValid() && Participant.IsValid();
}
