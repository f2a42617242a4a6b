/*
 * Describes a physical document: its parent entity, the physical folder holding it, its location,
 * an optional date, and its kind and stage text.
 */
namespace UniversalMigrator.Storage;

public class PhysicalDocumentPacket
	: CategoryPacket
	, IPolymorphicPacket
	, ILocation
	, IDate
	, IKind<string>
{
	public PolymorphicId Parent { get; set; } = new();
	public PhysicalFolderPacketId PhysicalFolder { get; set; } = new();
	public string Location { get; set; } = string.Empty;
	public DateTimeOffset? Date { get; set; }
	public string Kind { get; set; } = string.Empty;
	public string Stage { get; set; } = string.Empty;
}
