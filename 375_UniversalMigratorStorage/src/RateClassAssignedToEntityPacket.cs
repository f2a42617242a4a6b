/*
 * Assigns a rate class to any entity. The debugger shows both ids, and validity needs the base and
 * both ids to be valid.
 */
namespace UniversalMigrator.Storage;

public class RateClassAssignedToEntityPacket
	: Packet
{
	public RateClassPacketId RateClass { get; set; } = new();
	public PolymorphicId AssignedTo { get; set; } = new();

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add([RateClass.Id, AssignedTo.Id]);

	public override bool IsValid()
		=> base.IsValid()
		&& RateClass.IsValid()
		&& AssignedTo.IsValid();
}
