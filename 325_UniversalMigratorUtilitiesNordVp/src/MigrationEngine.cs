/*
 * Migration engine whose only custom phase invokes the IP address rotation agent.
 */
using UniversalMigrator.Engine;

namespace UniversalMigrator.Utilities.NordVpn;

using Agents;

internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreatePhase(InvokeAgent<IpAddressRotationAgent>())
		);

}
