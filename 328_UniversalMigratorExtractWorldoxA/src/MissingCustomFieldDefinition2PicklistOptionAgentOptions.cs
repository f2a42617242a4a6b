/*
 * Options for the field-2 picklist agent. The engine-options constructor runs the base
 * constructor, then sets Enabled from Include_MissingCustomDefinitionPicklist2Options.
 */
namespace UniversalMigrator.Extract.Worldox.Agents;

internal record MissingCustomFieldDefinition2PicklistOptionAgentOptions : MissingCustomFieldDefinitionPicklistOptionBaseAgentOptions
{
	public MissingCustomFieldDefinition2PicklistOptionAgentOptions()
	{
	}
	public MissingCustomFieldDefinition2PicklistOptionAgentOptions(MigrationEngineOptions Options)
		: base(Options)
	{
		Enabled = Options.Include_MissingCustomDefinitionPicklist2Options;
	}
}
