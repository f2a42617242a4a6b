/*
 * Links a custom object instance to a polymorphically identified entity; valid only when the base
 * packet, the instance reference and the target all validate.
 */
namespace UniversalMigrator.Storage
{
	public class CustomObjectInstanceRelatedEntityPacket
		: Packet
	{
		public CustomObjectInstancePacketId CustomObjectInstance { get; set; } = new();
		public PolymorphicIdKindRole RelatedTo { get; set; } = new();
		public override bool IsValid()
		{
			return (base.IsValid()
				&& CustomObjectInstance.IsValid()
				&& RelatedTo.IsValid());
		}
	}
}
