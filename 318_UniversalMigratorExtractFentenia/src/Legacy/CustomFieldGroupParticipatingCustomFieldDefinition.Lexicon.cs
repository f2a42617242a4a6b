/*
 * Holds the table name and column names for the group-to-definition link rows. From them it builds
 * the column list and the SELECT that reads every row of that table.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;

namespace UniversalMigrator.Extract.Fentenia.Legacy;

/// <summary>
/// Deserializes the Company_Custom_Field_Groups_Participating_Custom_Field_Definitions table
/// </summary>
internal static partial class CustomFieldGroupParticipatingCustomFieldDefinitionColumnsLexicon
{
	public const String Table = "Company_Custom_Field_Groups_Participating_Custom_Field_Definitions";
	public const String CustomFieldGroupId = "Custom_Field_Group_ID";
	public const String CustomFieldDefinitionId = "Custom_Field_Definition_ID";
	public const String IsRequired = "Is_Required";
	public const String Created_At_Utc = "Created_At_Utc";
	public const String Updated_At_Utc = "Updated_At_Utc";

	public static IReadOnlyCollection<String> ListColumns { get; } = ImmutableArray.Create(CommonNames.Id, CustomFieldGroupId, CustomFieldDefinitionId, IsRequired, Created_At_Utc, Updated_At_Utc);
	/// <summary>
	/// This can be a const interpolated raw string because every placeholder is itself a const
	/// string. Its columns follow the same order as ListColumns.
	/// </summary>
	public const String ListSql = $"""
			SELECT {CommonNames.Id}, {CustomFieldGroupId}, {CustomFieldDefinitionId}, {IsRequired}, {Created_At_Utc}, {Updated_At_Utc}
			FROM {Table}
			""";
}
