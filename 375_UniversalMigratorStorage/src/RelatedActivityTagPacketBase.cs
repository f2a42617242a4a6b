/*
 * Abstract base for packets that point at an activity tag; one is valid only if the base checks
 * pass and the tag id is valid.
 */
namespace UniversalMigrator.Storage;

public abstract class RelatedActivityTagPacketBase : Packet
{
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder);
	public ActivityTagPacketId ActivityTag { get; set; } = new();
	public override bool IsValid() => base.IsValid() && ActivityTag.IsValid();
}
