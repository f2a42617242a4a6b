/*
 * Agent options whose Enabled switch comes from the engine's picklist 6 flag, after the base
 * constructor receives the engine options.
 */
using JetBrains.Annotations;

using UniversalMigrator.Extract.Worldox.Agents.Cache.CustomRecords;

namespace UniversalMigrator.Extract.Worldox.Agents;
internal record class MissingCustomFieldDefinition6PicklistOptionAgentOptions : MissingCustomFieldDefinitionPicklistOptionBaseAgentOptions
{
	public MissingCustomFieldDefinition6PicklistOptionAgentOptions() : base()
	{
	}

	[UsedImplicitly]
	public MissingCustomFieldDefinition6PicklistOptionAgentOptions(MigrationEngineOptions Options) : base(Options)
	{
		// Assigned after base(Options) runs, so this flag overrides any Enabled value the base
		// set.
		Enabled = Options.Include_MissingCustomDefinitionPicklist6Options;
	}
}
