/*
 * Links an insurance policy to any other entity, and is valid only when the base packet and both
 * ids are valid.
 */
namespace UniversalMigrator.Storage;

public class InsurancePolicyRelatedEntityPacket
	: Packet
{
	public override bool IsValid()
		=> base.IsValid()
		&& InsurancePolicy.IsValid()
		&& RelatedTo.IsValid();

	public InsurancePolicyPacketId InsurancePolicy { get; set; } = new();
	public PolymorphicId RelatedTo { get; set; } = new();
}
