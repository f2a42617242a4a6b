/*
 * Holds one permission as a name and a value, which the debugger shows together as a name-value
 * pair.
 */
namespace UniversalMigrator.Storage;

public class SecurityPacketPermission
	: OwnedMember
{
	public string Name { get; set; } = string.Empty;
	public string Value { get; set; } = string.Empty;

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.AddNameValue(Name, Value);
}
