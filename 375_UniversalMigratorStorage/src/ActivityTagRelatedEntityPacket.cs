/*
 * Tags an entity by polymorphic id; valid only if the tag and target ids are valid.
 */
namespace UniversalMigrator.Storage;

public class ActivityTagRelatedEntityPacket : RelatedActivityTagPacketBase
{
	public override bool IsValid() => base.IsValid() && RelatedTo.IsValid();
	public PolymorphicId RelatedTo { get; set; } = new();
}
