/*
 * Names the picklist item table and its columns. Builds a query that reads the items together with
 * their lexicon association and lexicon rows.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;

namespace UniversalMigrator.Extract.Fentenia.Legacy;

/// <summary>
/// Deserializes the Company_Custom_Fields_Picklist_Items table
/// </summary>
internal static partial class CustomFieldPickItemColumnsLexicon
{
	/// <summary>
	/// This name is static readonly rather than const, so it cannot appear in a const interpolated
	/// string. That is why ListSql is a property that rebuilds its text on each read.
	/// </summary>
	private static readonly String table = "Company_Custom_Fields_Picklist_Items";

	/// <summary>
	/// foreign key
	/// </summary>
	public const String CustomFieldId = CustomFieldGroupParticipatingCustomFieldDefinitionColumnsLexicon.CustomFieldDefinitionId;
	public const String DisplayOrder = "Display_Order";
	public const String IsSeparator = "Is_Separator";
	public static IReadOnlyCollection<String> ListColumns { get; } = ImmutableArray.Create(CommonNames.Id, CustomFieldId, DisplayOrder, IsSeparator, CommonNames.Created_At_Utc, CommonNames.Updated_At_Utc);

	/// <summary>
	/// The joins are inner joins, so an item with no matching association of this type yields no
	/// row.
	/// </summary>
	public static String ListSql => $"""
		select < top(@top) > {CommonNames.Id}, {CustomFieldId}, {DisplayOrder}, {IsSeparator}, {CommonNames.Created_At_Utc}, {CommonNames.Updated_At_Utc}
		from {table} t
		join Lexicon_Associations la on la.For_Item_ID = t.Id
		  and la.Is_From_Parent = 0 and la.Association_Type = 'Company_Custom_Fields_Picklist_Items_Definition_To_Lexicon_Association'
		join Lexicons l on l.{Lexicons.Id} = la.{LexiconAssociations.LexiconId}
		""";
}
