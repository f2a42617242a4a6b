/*
 * Assigns a text snippet to any entity, and is valid only when the base and both ids are valid.
 */
namespace UniversalMigrator.Storage;

public class TextSnippetAssignedToEntityPacket
	: Packet
{
	public TextSnippetPacketId TextSnippet { get; set; } = new();
	public PolymorphicId AssignedTo { get; set; } = new();

	public override bool IsValid()
		=> base.IsValid()
		&& TextSnippet.IsValid()
		&& AssignedTo.IsValid();
}
