/*
 * Links a user category to a participant with a kind and role, and needs the base and both ids to
 * be valid.
 */
namespace UniversalMigrator.Storage;

public class UserCategoryParticipatingEntityPacket
	: Packet
{
	public UserCategoryPacketId UserCategory { get; set; } = new();
	public PolymorphicIdKindRole Participant { get; set; } = new();

	public override bool IsValid()
		=> base.IsValid()
		&& UserCategory.IsValid()
		&& Participant.IsValid();
}
