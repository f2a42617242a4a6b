/*
 * Builds the SharePoint extractor's scope resolver options, filling ListIds from the engine's
 * configured scope lists.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Sharepoint.Agents;

namespace UniversalMigrator.Extract.Sharepoint.Agents;

internal record ScopeResolverAgentOptions : ScopeResolverAgentOptionsBase
{
	public ScopeResolverAgentOptions()
	{
	}

	/// <summary>
	/// Chains to the parameterless constructor first, then overwrites ListIds.
	/// </summary>
	public ScopeResolverAgentOptions(MigrationEngineOptions Options) : this()
	{
		ListIds = Options.Authorization_Scope_Lists.TryGetValues();
	}
}
