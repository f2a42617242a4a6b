/*
 * Activity tag that belongs to a category; its debugger display adds nothing to the base.
 */
namespace UniversalMigrator.Storage;

public class ActivityTagPacket : CategoryPacket
{
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder);
	public ActivityTagCategoryPacketId ActivityTagCategory { get; set; } = new();
}
