/*
 * Holds a named email contact that is valid when either the name or the address is not blank, so
 * an address alone is enough.
 */
namespace UniversalMigrator.Storage;

public class EmailParticipant
	: OwnedMember
{
	public string Name { get; set; } = string.Empty;
	public string Email { get; set; } = string.Empty;

	public bool IsValid()
		=> Name.IsNotBlank() || Email.IsNotBlank();

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name).Postfix.Add(Email);
}
