/*
 * Stores one name prefix value, which the debugger display shows as data.
 */
namespace UniversalMigrator.Storage;

public class ContactPrefixDefinitionPacket : Packet {
	public string Value { get; set; } = "";
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Value);
}
