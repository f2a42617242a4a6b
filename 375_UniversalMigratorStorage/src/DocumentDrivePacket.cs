/*
 * A document drive as a category packet with a polymorphic parent reference.
 */
namespace UniversalMigrator.Storage
{
	public class DocumentDrivePacket
		: CategoryPacket, 
		IPolymorphicPacket
	{
		public PolymorphicId Parent { get; set; } = new();
	}
}
