/*
 * Cabinet resolver options; one constructor copies the cabinet ID from the engine's authorization
 * cabinet setting.
 */
using UniversalMigrator.Common.NetDocuments.Agents;

namespace UniversalMigrator.Inject.IxroNo.NetDocuments.Agents;
record CabinetResolverAgentOptions : ScopeResolverAgentOptionsBase
{
	public CabinetResolverAgentOptions ( )
	{
	}

	public CabinetResolverAgentOptions ( MigrationEngineOptions Options )
	{
		// A null Options throws NullReferenceException here.
		CabinetId = Options.Authorization_Cabinet;
	}
}
