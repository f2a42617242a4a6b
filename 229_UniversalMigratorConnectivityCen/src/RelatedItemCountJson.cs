/*
 * Records how many children of one definition a given parent instance has; its debugger display
 * shows only the child definition and count.
 */
using System.Text.Json;
using static a;

namespace UniversalMigrator.Connectivity.CenterBase;

public record RelatedItemCountJson : JsonRecord
{
	public required long ParentDefinitionId { get; init; }

	public required string ParentId { get; init; }

	public required long ChildDefinitionId { get; init; }

	public required long Count { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Data.AddExpression(ChildDefinitionId, bd.aqu()).Postfix.AddExpression(Count, bd.aqv());
	}
}
