/*
 * Runs the shared picklist-option base agent for custom field 6. It checks the keys of
 * DocumentFileCsvTreeCache_ByCustom6 against picklist 6's valid values.
 */
namespace UniversalMigrator.Extract.Worldox.Agents;

internal class MissingCustomFieldDefinition6PicklistOptionAgent(
	CustomFieldDefinitionPicklist6CsvDictionaryCache ValidValues,
	DocumentFileCsvTreeCache_ByCustom6 UsedValues)
	: MissingCustomFieldDefinitionPicklistOptionBaseAgent<MissingCustomFieldDefinition6PicklistOptionAgentOptions>(6, ValidValues, UsedValues)
{
}
