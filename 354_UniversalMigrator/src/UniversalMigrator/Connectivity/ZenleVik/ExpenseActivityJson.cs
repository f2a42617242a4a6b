/*
 * Expense activity record that holds cost and units as text. Its debugger display is the base
 * activity display, unchanged.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.ZenleVik;

public record ExpenseActivityJson : ActivityJson
{
	public string Cost { get; init; }
	public string Units { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder);
	}
}
