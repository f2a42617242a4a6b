/*
 * Describes a physical folder by its parent entity and its location text.
 */
namespace UniversalMigrator.Storage;

public class PhysicalFolderPacket
	: CategoryPacket
	, IPolymorphicPacket
	, ILocation
{
	public PolymorphicId Parent { get; set; } = new();
	public string Location { get; set; } = string.Empty;
}
