/*
 * Base for packets that belong to a parent of any type; a packet is valid only when its parent id
 * is valid.
 */
#nullable enable
namespace UniversalMigrator.Storage;

public abstract class PolymorphicPacket : Packet
{
    public PolymorphicId Parent { get; set; } = new();
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder);
    public override bool IsValid() => base.IsValid() && Parent.IsValid();
}
