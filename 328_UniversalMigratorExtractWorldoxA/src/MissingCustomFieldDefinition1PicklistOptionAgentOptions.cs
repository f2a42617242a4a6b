/*
 * Options for the field-1 picklist agent. The engine-options constructor runs the base
 * constructor, then sets Enabled from Include_MissingCustomDefinitionPicklist1Options.
 */
namespace UniversalMigrator.Extract.Worldox.Agents;

internal record MissingCustomFieldDefinition1PicklistOptionAgentOptions : MissingCustomFieldDefinitionPicklistOptionBaseAgentOptions
{
	public MissingCustomFieldDefinition1PicklistOptionAgentOptions()
	{
	}
	public MissingCustomFieldDefinition1PicklistOptionAgentOptions(MigrationEngineOptions Options)
		: base(Options)
	{
		Enabled = Options.Include_MissingCustomDefinitionPicklist1Options;
	}
}
