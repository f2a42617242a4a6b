/*
 * Links one participant, given by id, kind and role, to a contact category, and is valid only when
 * the base packet, the category and the participant all validate.
 */
namespace UniversalMigrator.Storage;

public class ContactCategoryParticipatingEntityPacket : Packet {
	public PolymorphicIdKindRole Participant { get; set; } = new();
	public ContactCategoryPacketId ContactCategory { get; set; } = new();
	public override bool IsValid() => base.IsValid() && ContactCategory.IsValid() && Participant.IsValid();
}
