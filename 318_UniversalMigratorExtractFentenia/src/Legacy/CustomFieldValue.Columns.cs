/*
 * Declares one stored custom field value: the object instance and field definition it belongs to,
 * a short Value and a MemoValue (both nullable), plus UTC timestamps.
 */
using System;
using System.Collections.Immutable;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Fentenia.Legacy;

internal partial record CustomFieldValue : LegacyRecord<long>
{
	public required Int64 CustomObjectInstanceId { get; init; }
	public required Int64 CustomFieldDefinitionId { get; init; }
	public required String? Value { get; init; }
	public required String? MemoValue { get; init; }

	public required DateTime? Created_At_Utc { get; init; }
	public required DateTime? Updated_At_Utc { get; init; }
}
