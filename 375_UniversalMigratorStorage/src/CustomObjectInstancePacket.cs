/*
 * Custom object instance that is valid only when its base packet and definition reference are
 * valid.
 */
namespace UniversalMigrator.Storage
{
	public class CustomObjectInstancePacket
		: CategoryPacket
	{
		public CustomObjectDefinitionPacketId CustomObjectDefinition { get; set; } = new();
		public override bool IsValid()
		{
			return (base.IsValid()
				&& CustomObjectDefinition.IsValid());
		}
	}
}
