/*
 * Declares the stored columns of one row that links a custom field group to a custom field
 * definition. Each row carries a required flag and nullable UTC creation and update times.
 */
using System;
using System.Collections.Immutable;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Fentenia.Legacy;

internal partial record CustomFieldGroupParticipatingCustomFieldDefinition : LegacyRecord<long>
{
	public required Int64 CustomFieldGroupId { get; init; }
	public required Int64 CustomFieldDefinitionId { get; init; }
	public required Boolean IsRequired { get; init; }
	public required DateTime? Created_At_Utc { get; init; }
	public required DateTime? Updated_At_Utc { get; init; }
}
