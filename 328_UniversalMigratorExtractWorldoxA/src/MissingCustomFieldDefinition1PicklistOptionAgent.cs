/*
 * Runs the shared picklist-option base agent for custom field 1. It checks the keys of
 * DocumentFileCsvTreeCache_ByCustom1 against picklist 1's valid values.
 */
namespace UniversalMigrator.Extract.Worldox.Agents;

internal class MissingCustomFieldDefinition1PicklistOptionAgent(
	CustomFieldDefinitionPicklist1CsvDictionaryCache ValidValues,
	DocumentFileCsvTreeCache_ByCustom1 UsedValues)
	: MissingCustomFieldDefinitionPicklistOptionBaseAgent<MissingCustomFieldDefinition1PicklistOptionAgentOptions>(1, ValidValues, UsedValues)
{
}
