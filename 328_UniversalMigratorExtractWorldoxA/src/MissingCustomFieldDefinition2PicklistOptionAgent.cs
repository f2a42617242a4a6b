/*
 * Runs the shared picklist-option base agent for custom field 2. It checks the keys of
 * DocumentFileCsvTreeCache_ByCustom2 against picklist 2's valid values.
 */
namespace UniversalMigrator.Extract.Worldox.Agents;

internal class MissingCustomFieldDefinition2PicklistOptionAgent(
	CustomFieldDefinitionPicklist2CsvDictionaryCache ValidValues,
	DocumentFileCsvTreeCache_ByCustom2 UsedValues)
	: MissingCustomFieldDefinitionPicklistOptionBaseAgent<MissingCustomFieldDefinition2PicklistOptionAgentOptions>(2, ValidValues, UsedValues)
{
}
