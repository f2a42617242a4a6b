/*
 * Runs the shared picklist-option base agent for custom field 4. It checks the keys of
 * DocumentFileCsvTreeCache_ByCustom4 against picklist 4's valid values.
 */
namespace UniversalMigrator.Extract.Worldox.Agents;

internal class MissingCustomFieldDefinition4PicklistOptionAgent(
	CustomFieldDefinitionPicklist4CsvDictionaryCache ValidValues,
	DocumentFileCsvTreeCache_ByCustom4 UsedValues)
	: MissingCustomFieldDefinitionPicklistOptionBaseAgent<MissingCustomFieldDefinition4PicklistOptionAgentOptions>(4, ValidValues, UsedValues)
{
}
