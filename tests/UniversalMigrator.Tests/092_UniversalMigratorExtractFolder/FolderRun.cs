using Autofac;
using Autofac.Features.ResolveAnything;
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;

namespace UniversalMigrator.Tests.Folder;

/// <summary>
/// Runs phases as the engine does once a licence lets a run go: the phase invoker over a container
/// holding the options, their engine options, the localizer, the log and the store.
/// </summary>
internal static class FolderRun
{
	public static async Task<List<object>> RunAsync(MigrationEngineOptionsBase Options, Localizer Localizer, TestStore Store, ILogger Log, params IMigrationEnginePhase[] Phases)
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

/// <summary>
/// Keeps what is logged, with its exception.
/// </summary>
internal sealed class RunLog : ILogger
{
	public List<(LogLevel Level, Exception? Error, string Template)> Entries { get; } = [];

	public void Log(LogLevel Type, Exception? exception, string messageTemplate, params object?[] propertyValues)
	{
		lock (Entries)
			Entries.Add((Type, exception, messageTemplate));
	}

	public void Dispose()
	{
	}
}
