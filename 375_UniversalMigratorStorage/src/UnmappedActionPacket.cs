/*
 * Records an action and a value that had no mapping, together with a child id.
 */
namespace UniversalMigrator.Storage;

public class UnmappedActionPacket
	: PolymorphicPacket
{
	public string Action { get; set; } = string.Empty;
	public string Value { get; set; } = string.Empty;
	public PolymorphicId Child { get; set; } = new();
}
