/*
 * Immutable record holding a contact's name parts, account name and display name, all defaulting
 * to empty text.
 */
namespace UniversalMigrator.Connectivity.PracticePanther.Unofficial;

public record ValueContactJson : JsonBase
{
	public string FirstName { get; init; } = "";

	public string LastName { get; init; } = "";

	public string MiddleName { get; init; } = "";

	public string AccountName { get; init; } = "";

	public string DisplayName { get; init; } = "";

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// Only the three name parts are shown, first, middle, last; AccountName and DisplayName
		// are left out.
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add<string>([FirstName, MiddleName, LastName]);
	}
}
