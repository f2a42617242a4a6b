/*
 * Holds a named phone contact that is valid when the name or the number is not blank. The debugger
 * shows the number after the name.
 */
namespace UniversalMigrator.Storage;

public class PhoneParticipant
	: OwnedMember
{
	public string Name { get; set; } = string.Empty;
	public string PhoneNumber { get; set; } = string.Empty;

	public bool IsValid()
		=> Name.IsNotBlank() || PhoneNumber.IsNotBlank();

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name).Postfix.Add(PhoneNumber);
}
