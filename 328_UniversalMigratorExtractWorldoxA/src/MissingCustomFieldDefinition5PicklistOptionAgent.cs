/*
 * Runs the shared picklist-option base agent for custom field 5. It checks the keys of
 * DocumentFileCsvTreeCache_ByCustom5 against picklist 5's valid values.
 */
namespace UniversalMigrator.Extract.Worldox.Agents;

internal class MissingCustomFieldDefinition5PicklistOptionAgent(
	CustomFieldDefinitionPicklist5CsvDictionaryCache ValidValues,
	DocumentFileCsvTreeCache_ByCustom5 UsedValues)
	: MissingCustomFieldDefinitionPicklistOptionBaseAgent<MissingCustomFieldDefinition5PicklistOptionAgentOptions>(5, ValidValues, UsedValues)
{
}
