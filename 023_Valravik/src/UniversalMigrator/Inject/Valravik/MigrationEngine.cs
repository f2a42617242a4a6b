using Autofac;
using Framework;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Valravik;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Inject.Valravik;

/// <summary>
/// Adds nothing to the base engine: no custom phases and no container registrations.
/// </summary>
internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	// Return any custom phases to insert into migration engine.
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases()
	{
		// An empty list inserts no extra phases, so only the base engine's own phases run.
		return CreatePhases([

		]);
	}

	// Implement to customize the DI container.
	protected override async Task DIContainer_Customize(ContainerBuilder Builder, MigrationEngineOptions Options)
	{
	}
}
