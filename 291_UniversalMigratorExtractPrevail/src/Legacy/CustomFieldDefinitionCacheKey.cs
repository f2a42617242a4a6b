/*
 * A composite key made of parent type, parent category and field. Record value equality makes two
 * keys with the same three values match. The debugger display leaves out ParentCategory.
 */
using UniversalMigrator.Common;

namespace UniversalMigrator.Extract.Prevail.Legacy;

internal record CustomFieldDefinitionCacheKey: DisplayRecord
{
	public required CustomFieldDefinitionParentType ParentType { get; init; }
	public required string ParentCategory { get; init; }
	public required string Field { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(ParentType).Data.Add(Field);
	}
}
