/*
 * Search condition that adds IncludeDeleted=1 to the query when Include is true and nothing when
 * it is false; the debugger display shows the flag.
 */
using System.Collections.Generic;

namespace UniversalMigrator.Connectivity.MFiles;

public record IncludeDeletedSearchCondition
	: DisplayRecord, ISearchCondition
{
	public required bool Include { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.AddExpression(Include)
			;
	}

	public IEnumerable<(string Field, string Value)> GetQueryParameters()
	{
		if (Include)
		{
			yield return ("IncludeDeleted", "1");
		}
	}
}
