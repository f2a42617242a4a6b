/*
 * Runs the shared picklist-option base agent for custom field 3. It checks the keys of
 * DocumentFileCsvTreeCache_ByCustom3 against picklist 3's valid values.
 */
namespace UniversalMigrator.Extract.Worldox.Agents;

internal class MissingCustomFieldDefinition3PicklistOptionAgent(
	CustomFieldDefinitionPicklist3CsvDictionaryCache ValidValues,
	DocumentFileCsvTreeCache_ByCustom3 UsedValues)
	: MissingCustomFieldDefinitionPicklistOptionBaseAgent<MissingCustomFieldDefinition3PicklistOptionAgentOptions>(3, ValidValues, UsedValues)
{
}
