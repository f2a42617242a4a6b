/*
 * Builds an Autofac container the way the engine does, with options, localizer, log, run
 * timestamps and store contexts registered, then runs phases of agent actions through the phase
 * invoker. Phases run in order, and each one receives every result yielded by the phases before it
 * as parameters. The tests check that a normal phase skips agents named in the exclusions and logs
 * why. They also check that a locked phase runs excluded agents but still respects an agent's own
 * option.
 */
using Autofac;
using Autofac.Features.ResolveAnything;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Tests.Agents;

/// <summary>
/// Agents joined as the engine joins them once a licence lets a run go: phases of actions, run by
/// the phase invoker from a container that holds the options, the localizer, the log and the store.
/// </summary>
public sealed class AgentsTests : IDisposable
{
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	private async Task<List<object>> RunAsync(TestOptions Options, ListLogger Log, params IMigrationEnginePhase[] Phases)
	{
		var Localizer = new TestLocalizer();
		var Builder = new ContainerBuilder();
		// Registering under every base type lets a consumer resolve the options or the localizer
		// by any ancestor type.
		Builder.RegisterInstance(Options).As(Options.GetType().AllBaseTypes().ToArray());
		Builder.RegisterInstance(Localizer).As(Localizer.GetType().AllBaseTypes().ToArray());
		// ExternallyOwned keeps the container from disposing the shared log, which the test reads
		// after the container is gone.
		Builder.RegisterInstance<global::Framework.ILogger>(Log).ExternallyOwned();
		Builder.RegisterInstance(new MigrationStartedTimeStamp());
		Builder.Register(x => new PhaseStartedTimeStamp()).InstancePerLifetimeScope();
		Builder.Register(x => new AgentStartedTimeStamp()).InstancePerDependency();
		// Every resolve opens a new context from the store. These contexts are externally owned,
		// so the container does not dispose them.
		Builder.Register<MigrationDbContext>(x => Store.Connect()).InstancePerDependency().ExternallyOwned();
		foreach (var Option in EngineOptions(Options))
			Builder.RegisterInstance(Option).As(Option.GetType().AllBaseTypes().ToArray());
		// Any other concrete type, such as an agent, is built on demand, one instance per lifetime
		// scope.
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

	/// <summary>
	/// Options left null are dropped by OfType, so only the options that are set are registered.
	/// </summary>
	private static IEnumerable<IEngineOption> EngineOptions(TestOptions Options) =>
		new IEngineOption?[] { Options.Project_Create, Options.Agents_Exclude, Options.Concurrent_Agents }.OfType<IEngineOption>();

	/// <summary>
	/// The exclusion option is enabled only when at least one agent name is given.
	/// </summary>
	private TestOptions Options(params string[] Exclude) => new()
	{
		Project_Database = Store.Connection,
		Project_Create = new() { Include = true },
		Agents_Exclude = new() { Enabled = Exclude.Length > 0, Value = [.. Exclude] },
	};

	[Fact]
	public async Task Phases_CreateTheStore_ThenRunTheEnabledAgents()
	{
		var Log = new ListLogger();

		await RunAsync(Options(nameof(MatterAgent)), Log,
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<ContactAgent>(), IMigrationEngineActions.InvokeAgent<MatterAgent>()));

		using var Context = Store.Connect();
		Assert.Equal(["Lee", "Smith"], await Context.DbSet<ContactPacket>().Select(x => x.Final.LastName).OrderBy(x => x).ToListAsync());
		// The excluded agent was named through the localizer and did not run.
		Assert.Empty(await Context.DbSet<MatterPacket>().ToListAsync());
		// The excluded agent is logged under its type name and never starts, so no matters are
		// written.
		Assert.Contains(Log.Entries, x => x.Template == "The following agent is explicitly disabled: {AgentType}" && Equals(x.Values[0], nameof(MatterAgent)));
		// The localizer's own name for an agent prefixes its log.
		Assert.Contains(Log.Entries, x => x.Template.EndsWith("Agent Started!") && Equals(x.Values[0], "Contacts"));
	}

	[Fact]
	public async Task LockedPhase_IgnoresTheExclusions_ButAnAgentsOwnOptionStillDecides()
	{
		// The schema is created by hand because the project agent's own option is turned off in
		// this test.
		using (var Context = Store.Connect())
			await Context.EnsureCreatedAsync();
		var Log = new ListLogger();

		await RunAsync(Options(nameof(ContactAgent)) with { Project_Create = new() { Include = false } }, Log,
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>(), IMigrationEngineActions.InvokeAgent<ContactAgent>()));

		// The excluded agent ran in the locked phase; the project agent, whose option is off, did not.
		using var Check = Store.Connect();
		// The excluded contact agent still wrote its two contacts because the phase is locked.
		Assert.Equal(2, await Check.DbSet<ContactPacket>().CountAsync());
		Assert.DoesNotContain(Log.Entries, x => x.Template.Contains("explicitly disabled") || x.Template.Contains("Creating Project Database"));
	}
}
