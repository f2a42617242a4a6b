/*
 * Declares the custom field definition cache keyed by label and field id, and a lookup over it
 * keyed by each definition's column name, ignoring case.
 */
namespace UniversalMigrator.Extract.Needles.Legacy;

internal class CustomFieldDefinitionCache : LegacyDatabaseDictionary<LegacyDatabase, (long PartyLabelId, long CustomFieldId), CustomFieldDefinition>;

internal class CustomFieldDefinitionCache_ByColumn : AsyncLookup<string, CustomFieldDefinition, CustomFieldDefinition>.FromQuery<CustomFieldDefinitionCache>
{
    protected override string GetId(CustomFieldDefinition Input) => Input.Column;

    protected override System.Collections.Generic.IEqualityComparer<string> GetIdsComparer() =>
        System.StringComparer.InvariantCultureIgnoreCase;
}
