/*
 * Holds a text snippet's description and whole-word flag; the debugger shows the inherited
 * reference code.
 */
namespace UniversalMigrator.Storage;

public class TextSnippetPacket
	: Packet
	, IDescription
{
	public bool WholeWord { get; set; }
	public string Description { get; set; } = string.Empty;

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(ReferenceCode);
}
