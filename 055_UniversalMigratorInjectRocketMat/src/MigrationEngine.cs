/*
 * Runs the migration engine for this injector, adding no custom phases and registering a target
 * database context in the dependency container. The context is built from the target connection
 * string in the options given to the customize step.
 */
using Autofac;
using Framework;
using UniversalMigrator.Connectivity.RocketMatter.Direct;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Inject.RocketMatter;

internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
    protected override System.Collections.Generic.IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases()
    {
        return CreatePhases(System.Array.Empty<IMigrationEnginePhase>());
    }

    protected override System.Threading.Tasks.Task DIContainer_Customize(ContainerBuilder Builder,
        MigrationEngineOptions Options)
    {
        // Each resolve creates a new context, and the container does not dispose it, so disposal
        // is left to the code that resolves it.
        Builder.Register(x => new RmContext(RmContext.FromSqlServerConnectionStringOptions(Options
            .Target_ConnectionString).Options)).InstancePerDependency().ExternallyOwned();
        return System.Threading.Tasks.Task.CompletedTask;
    }
}
