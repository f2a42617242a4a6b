/*
 * A reminder participation whose participant is an entity reference, which must itself be valid.
 */
#nullable enable
namespace UniversalMigrator.Storage;

public class ReminderParticipatingEntityPacket : ReminderParticipatingPacket
{
    public PolymorphicIdKindRole Participant { get; set; } = new();
    public override bool IsValid() => base.IsValid() && Participant.IsValid();
}
