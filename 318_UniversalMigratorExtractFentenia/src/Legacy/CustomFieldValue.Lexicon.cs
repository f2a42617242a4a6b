/*
 * Names the custom field value columns and builds a SELECT over every row of the values table.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;

namespace UniversalMigrator.Extract.Fentenia.Legacy;

/// <summary>
/// Deserializes the Company_Custom_Field_Values table
/// </summary>
internal static partial class CustomFieldValueColumnsLexicon
{
	/// <summary>
	/// foreign key
	/// </summary>
	public const String CustomObjectInstanceId = "Custom_Object_Instance_ID";
	public const String Value = "Value";
	public const String MemoValue = "MemoValue";
	/// <summary>
	/// The definition-id column reuses the group link lexicon's constant, so both tables are read
	/// under the one name. ListColumns and ListSql list the columns in the same order.
	/// </summary>
	public static IReadOnlyCollection<String> ListColumns { get; } = ImmutableArray.Create(CommonNames.Id, CustomObjectInstanceId, CustomFieldGroupParticipatingCustomFieldDefinitionColumnsLexicon.CustomFieldDefinitionId, Value, MemoValue, CommonNames.Created_At_Utc, CommonNames.Updated_At_Utc);
	public const String ListSql = $"""
		SELECT {CommonNames.Id}, {CustomObjectInstanceId}, {CustomFieldGroupParticipatingCustomFieldDefinitionColumnsLexicon.CustomFieldDefinitionId}, {Value}, {MemoValue}, {CommonNames.Created_At_Utc}, {CommonNames.Updated_At_Utc}
		FROM Company_Custom_Field_Values
		""";
}
