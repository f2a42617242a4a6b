using Autofac;
using Autofac.Features.ResolveAnything;
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;

namespace UniversalMigrator.Tests.Extract;

/// <summary>
/// Runs phases as the engine does once a licence lets a run go, over a container that also holds
/// the sources a test puts in place of a module's queries (whose own reader cannot run here).
/// </summary>
internal static class ModuleRun
{
	public static async Task<List<object>> RunAsync(MigrationEngineOptionsBase Options, Localizer Localizer, TestStore Store, ILogger Log, Action<ContainerBuilder> Sources, params IMigrationEnginePhase[] Phases)
	{
		var Builder = new ContainerBuilder();
		Builder.RegisterInstance(Options).As(Options.GetType().AllBaseTypes().ToArray());
		Builder.RegisterInstance(Localizer).As(Localizer.GetType().AllBaseTypes().ToArray());
		Builder.RegisterInstance(Log).ExternallyOwned();
		Builder.RegisterInstance(new MigrationStartedTimeStamp());
		Builder.Register(x => new PhaseStartedTimeStamp()).InstancePerLifetimeScope();
		Builder.Register(x => new AgentStartedTimeStamp()).InstancePerDependency();
		Builder.Register<MigrationDbContext>(x => Store.Connect()).InstancePerDependency().ExternallyOwned();
		foreach (var Option in Options.GetType().GetProperties().Select(x => x.GetValue(Options)).OfType<IEngineOption>())
			Builder.RegisterInstance(Option).As(Option.GetType().AllBaseTypes().ToArray());
		Sources(Builder);
		Builder.RegisterSource(new AnyConcreteTypeNotAlreadyRegisteredSource().WithRegistrationsAs(x => x.InstancePerLifetimeScope()));
		using var Container = Builder.Build();

		var Results = new List<object>();
		foreach (var Phase in Phases)
		{
			var Invoker = new MigrationEnginePhaseInvoker
			{
				Phase = Phase,
				Factories = [.. Phase.GetActions()],
				Container = Container,
				Localizer = Localizer,
				Logger = Log,
				Options = Options,
				Parameters = [.. Results],
			};
			await foreach (var Item in Invoker.InvokeAsync(CancellationToken.None))
				Results.Add(Item);
		}
		return Results;
	}
}
