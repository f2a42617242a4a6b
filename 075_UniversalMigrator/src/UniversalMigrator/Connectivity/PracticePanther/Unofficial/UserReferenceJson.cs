/*
 * Lightweight record naming a user by Name and DisplayName, shown in that order by the debugger
 * summary.
 */
namespace UniversalMigrator.Connectivity.PracticePanther.Unofficial;

public record UserReferenceJson : JsonBase
{
	public string DisplayName { get; init; } = "";

	public string Name { get; init; } = "";

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name).Postfix.Add(DisplayName);
	}
}
