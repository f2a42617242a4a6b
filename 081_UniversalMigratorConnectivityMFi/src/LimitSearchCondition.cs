/*
 * Search condition that always yields one Limit query parameter holding the integer as text, so
 * Value 25 gives Limit=25; the debugger display shows the value.
 */
using System.Collections.Generic;

namespace UniversalMigrator.Connectivity.MFiles;

public record LimitSearchCondition
	: DisplayRecord, ISearchCondition
{
	public required int Value { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.AddExpression(Value)
			;
	}

	public IEnumerable<(string Field, string Value)> GetQueryParameters()
	{
		yield return ("Limit", $"{Value}");
	}
}
