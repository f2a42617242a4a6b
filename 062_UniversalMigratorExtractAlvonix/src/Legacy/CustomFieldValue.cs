/*
 * Abstract base for a custom field value that ties a custom field id to the id of the entity it
 * belongs to, with the stored text shown in the debugger display.
 */
using System;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Alvonix.Legacy;

abstract record CustomFieldValue : LegacyRecord
{
	protected override Type EqualityContract => typeof(CustomFieldValue);

	public required long CustomFieldId { get; init; }
	public required long ParentEntityId { get; init; }
	public required string Value { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Value);
}
