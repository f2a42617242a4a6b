/*
 * Binds the shared helper factory to this extraction's CustomSourceHelper and adds nothing else,
 * so Tornedex agents build helpers the same way the shared agents do.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Tornedex;
using UniversalMigrator.Connectivity.DynamicsBase;
using UniversalMigrator.Extract.DynamicsBase;
using UniversalMigrator.Extract.DynamicsBase.Agents;

namespace UniversalMigrator.Extract.Tornedex.Agents;

internal class HelperFactory<TJson, THelper>
	: UniversalMigrator.Extract.DynamicsBase.Agents.HelperFactory<TJson, THelper, CustomSourceHelper>
	where THelper : UniversalMigrator.Extract.DynamicsBase.Agents.AgentHelper<TJson>
{
}
