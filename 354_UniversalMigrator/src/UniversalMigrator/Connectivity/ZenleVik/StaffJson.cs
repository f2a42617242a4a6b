/*
 * Holds one staff assignment by long id with lead and originating lawyer flags, and the debugger
 * display shows both flags as status expressions.
 */
namespace UniversalMigrator.Connectivity.ZenleVik;

public record StaffJson : IdRecord<long>
{
	public bool Lead_Lawyer { get; init; }
	public bool Originating_Lawyer { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
		.Status.AddExpression(value: Lead_Lawyer)
		.Status.AddExpression(value: Originating_Lawyer)
		;
}
