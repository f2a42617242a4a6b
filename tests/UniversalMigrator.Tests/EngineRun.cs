using Autofac;
using Autofac.Features.ResolveAnything;
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;

namespace UniversalMigrator.Tests;

/// <summary>
/// Runs phases as the engine does once a licence lets a run go, with every engine option of the
/// options registered, the nested ones too (a version option's Latest and Historical); the module
/// tests share it. Sources registers what a test puts in place of a module's queries (whose own
/// reader cannot run here).
/// </summary>
internal static class EngineRun
{
	public static Task<List<object>> RunAsync(MigrationEngineOptionsBase Options, Localizer Localizer, TestStore Store, ILogger Log, params IMigrationEnginePhase[] Phases)
		=> RunAsync(Options, Localizer, Store, Log, _ => { }, Phases);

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
		foreach (var Option in EngineOptions(Options))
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

	private static HashSet<IEngineOption> EngineOptions(object Options)
	{
		var Found = new HashSet<IEngineOption>();
		var Pending = new Stack<object>([Options]);
		while (Pending.TryPop(out var Current))
			foreach (var Property in Current.GetType().GetProperties().Where(x => x.PropertyType.IsAssignableTo(typeof(IEngineOption))))
				if (Property.GetValue(Current) is IEngineOption Option && Found.Add(Option))
					Pending.Push(Option);
		return Found;
	}
}
