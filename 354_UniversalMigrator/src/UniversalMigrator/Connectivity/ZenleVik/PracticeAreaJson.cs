/*
 * Holds a practice area as a long id plus a name, and the debugger display shows the name.
 */
namespace UniversalMigrator.Connectivity.ZenleVik;

public record PracticeAreaJson : JsonBase<long>
{
	public string Name { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(value: Name)
		;
}
