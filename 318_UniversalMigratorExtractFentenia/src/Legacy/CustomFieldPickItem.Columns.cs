/*
 * Declares the stored columns of one picklist item of a custom field: the owning field id, a
 * display position, a separator flag and nullable UTC timestamps.
 */
using System;
using System.Collections.Immutable;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Fentenia.Legacy;

internal partial record CustomFieldPickItem : LegacyRecord<long>
{
	public required Int64 CustomFieldId { get; init; }
	public required Int64 DisplayOrder { get; init; }
	public required Boolean IsSeparator { get; init; }
	public required DateTime? Created_At_Utc { get; init; }
	public required DateTime? Updated_At_Utc { get; init; }
}
