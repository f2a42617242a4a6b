/*
 * Names a related entity by instance ID, definition ID and name, shown in the debugger display as
 * Id, Type and Data.
 */
using static a;

namespace UniversalMigrator.Connectivity.CenterBase;

public record RelatedEntityHtml : DisplayRecord
{
	public required long ObjectDefinitionId { get; init; }

	public required string ObjectInstanceId { get; init; }

	public required string Name { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Id.Add(ObjectInstanceId).Type.Add((long?)ObjectDefinitionId).Data.Add(Name);
	}
}
