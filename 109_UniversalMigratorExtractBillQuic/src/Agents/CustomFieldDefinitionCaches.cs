/*
 * Declares a string-keyed cache of custom field definitions and a lookup over it that indexes them
 * by table and field.
 */
using UniversalMigrator.Extract.BillQuick.Legacy;

namespace UniversalMigrator.Extract.BillQuick.Agents;

internal class CustomFieldDefinitionCache : LegacyDatabaseDictionary<LegacyDatabase, string, CustomFieldDefinition>;

internal class CustomFieldDefinitionCache_ByTableByField : AsyncLookup<(TableName? Table, FieldName? Field), CustomFieldDefinition, CustomFieldDefinition>.FromQuery<CustomFieldDefinitionCache>
{
	/// <summary>
	/// Either part of the key may be null.
	/// </summary>
	protected override (TableName? Table, FieldName? Field) GetId(CustomFieldDefinition Input)
	{
		return (Table: Input.Table, Field: Input.Field);
	}
}
