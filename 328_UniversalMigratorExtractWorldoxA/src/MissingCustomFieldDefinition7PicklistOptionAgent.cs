/*
 * Runs the shared picklist-option base agent for custom field 7. It checks the keys of
 * DocumentFileCsvTreeCache_ByCustom7 against picklist 7's valid values.
 */
namespace UniversalMigrator.Extract.Worldox.Agents;

internal class MissingCustomFieldDefinition7PicklistOptionAgent(
	CustomFieldDefinitionPicklist7CsvDictionaryCache ValidValues,
	DocumentFileCsvTreeCache_ByCustom7 UsedValues)
	: MissingCustomFieldDefinitionPicklistOptionBaseAgent<MissingCustomFieldDefinition7PicklistOptionAgentOptions>(7, ValidValues, UsedValues)
{
}
