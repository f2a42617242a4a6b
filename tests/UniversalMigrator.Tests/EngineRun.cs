using System.Reflection;
using Autofac;
using Autofac.Features.ResolveAnything;
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;

namespace UniversalMigrator.Tests;

/// <summary>
/// Runs a module's engine as <c>MigrationEngineBase.InvokeAsync</c> runs it once the licence check
/// lets a run go: the engine's logger, its container (with the module's customization) and its own
/// phase list, each phase handed the items of the phases before it. The store is the test's; a
/// test's stand-ins (a signed-in client, rows in place of a hidden query) go in as the extra
/// objects that the engine registers by every base type.
/// The run fails the test when an agent of the list cannot be built, when an agent that the options
/// include does not start or finish, when the run hangs, or when an exception is logged that the
/// test does not expect.
/// </summary>
internal static class EngineRun
{
	public static Task<List<object>> RunAsync(MigrationEngineOptionsBase Options, TestStore Store, ILogger Log, params object[] StandIns)
		=> RunAsync(Options, Store, Log, null, StandIns);

	public static Task<List<object>> RunAsync(MigrationEngineOptionsBase Options, TestStore Store, ILogger Log, Func<Exception, bool>? Expected, params object[] StandIns)
		=> RunAsync(Options, Store, Log, System.Threading.Timeout.InfiniteTimeSpan, Expected, StandIns);

	/// <summary>
	/// As above, for a job that runs until it is cancelled (a monitor): the test stops the run after
	/// RunFor. That stop is not a hang, and an agent that it stops counts as finished.
	/// </summary>
	public static async Task<List<object>> RunAsync(MigrationEngineOptionsBase Options, TestStore Store, ILogger Log, TimeSpan RunFor, Func<Exception, bool>? Expected, params object[] StandIns)
	{
		Store.Connect().Dispose();
		Options = Options with { Project_Database = Store.Connection };
		var Engine = LoadableTypes(Options.GetType().Assembly).Concat(AppDomain.CurrentDomain.GetAssemblies().SelectMany(LoadableTypes))
			.First(x => x.IsAbstract == false && x.AllBaseTypes().Any(y => y.IsGenericType && y.GetGenericTypeDefinition() == typeof(MigrationEngineBase<,>) && y.GetGenericArguments()[0] == Options.GetType()));
		var Base = Engine.AllBaseTypes().First(x => x.IsGenericType && x.GetGenericTypeDefinition() == typeof(MigrationEngineBase<,>));
		var Run = typeof(EngineRun).GetMethod(nameof(RunEngineAsync), BindingFlags.NonPublic | BindingFlags.Static)!.MakeGenericMethod(Base.GetGenericArguments());
		var Faults = new List<string>();
		var Recorder = new Recorder(Log);
		using var Stop = new CancellationTokenSource(RunFor);
		using var Timeout = CancellationTokenSource.CreateLinkedTokenSource(Stop.Token);
		Timeout.CancelAfter(TimeSpan.FromMinutes(10));
		var Items = await (Task<List<object>>)Run.Invoke(null, [Activator.CreateInstance(Engine, true), Options, Recorder, StandIns, Expected ?? (_ => false), Faults, Timeout.Token, Stop.Token])!;
		if (Timeout.IsCancellationRequested && Stop.IsCancellationRequested == false)
			Faults.Add("The run did not end within its time.");
		// A cancellation that an expected error of the same agent set off (its other data
		// dependencies stop loading) is expected with it.
		bool IsExpected(Exception Error) => Expected?.Invoke(Error) == true;
		Faults.AddRange(Recorder.Errors
			.Where(x => IsExpected(x.Error) == false && (x.Error is OperationCanceledException && Recorder.Errors.Any(y => y.Agent is not null && y.Agent == x.Agent && IsExpected(y.Error))) == false)
			.Select(x => $"Logged: {x.Error}"));
		Assert.True(Faults.Count == 0, string.Join(Environment.NewLine, Faults));
		return Items;
	}

	private static async Task<List<object>> RunEngineAsync<TOptions, TLocalizer>(MigrationEngineBase<TOptions, TLocalizer> Engine, TOptions Options, Recorder Log, object[] StandIns, Func<Exception, bool> Expected, List<string> Faults, CancellationToken Token, CancellationToken Stop)
		where TOptions : MigrationEngineOptionsBase
		where TLocalizer : Localizer, new()
	{
		Engine.Logger_CreateOrDefault(Log, Options.Include_OutputLog_CachePath, out var Logger, out var LoggerDispose, out var LogHistory);
		using var LoggerDispose2 = LoggerDispose;
		var ExtraObjects = new List<object> { LogHistory, new MigrationStartedTimeStamp() };
		ExtraObjects.AddRange(StandIns);
		using var Container = await Engine.DIContainer_CreateAsync(Logger, Options, ExtraObjects);
		var Parameters = new List<object> { ExtraObjects };
		var Results = new List<object>();
		foreach (var Phase in Engine.GetAllMigrationEnginePhases())
		{
			var Factories = Phase.GetActions().ToArray();
			var Included = await IncludedAgentsAsync(Container, Factories, Parameters, Engine.Localizer, Faults);
			// A phase after the test's stop does not run, as in the program after a cancel.
			if (Stop.IsCancellationRequested)
				Included.Clear();
			var Started = Log.Started.Count;
			var Invoker = new MigrationEnginePhaseInvoker
			{
				Phase = Phase,
				Factories = [.. Factories],
				Container = Container,
				Localizer = Engine.Localizer,
				Logger = Logger,
				Options = Options,
				Parameters = [.. Parameters],
			};
			await foreach (var Item in Invoker.InvokeAsync(Token).WhereIsNotNull())
			{
				Parameters.Add(Item);
				Results.Add(Item);
			}
			foreach (var Name in Included)
			{
				if (Log.Started.Skip(Started).Contains(("Starting {Type}", Name)) == false)
					Faults.Add($"The agent {Name} is included but did not start.");
				else if (Log.Started.Skip(Started).Contains(("Finished {Type}", Name)) == false && Log.Errors.Any(x => x.Agent == Name && Expected(x.Error)) == false && Stop.IsCancellationRequested == false)
					Faults.Add($"The agent {Name} started but did not finish.");
			}
		}
		return Results;
	}

	/// <summary>
	/// Builds the phase's agents as its invoker does, in a scope of their own: one that cannot be
	/// built is a fault (the invoker passes over it without a word); the names of those that the
	/// options include come back.
	/// </summary>
	private static async Task<List<string>> IncludedAgentsAsync(IContainer Container, IMigrationEngineAction[] Factories, List<object> Parameters, Localizer Localizer, List<string> Faults)
	{
		var Included = new List<string>();
		await using var Scope = Container.BeginLifetimeScope(Builder =>
		{
			foreach (var Parameter in Parameters)
				Builder.RegisterInstance(Parameter).As(Parameter.GetType().AllBaseTypes().ToArray());
		});
		var Activator = Scope.Resolve<Agent_Activator>();
		foreach (var Type in Factories.SelectMany(x => x))
		{
			object Agent;
			try
			{
				Agent = Scope.Resolve(Type);
			}
			catch (Exception Error)
			{
				Faults.Add($"The agent {Type.GetFriendlyName()} cannot be built: {Error.InnerException?.Message ?? Error.Message}");
				continue;
			}
			var IsEnabled = Agent.GetType().GetMethod("IsEnabledAsync", BindingFlags.NonPublic | BindingFlags.Instance)!;
			if (Agent is UniversalMigrator.Agents.IAgent && Activator.IsAgentEnabled(Type) && await (Task<bool>)IsEnabled.Invoke(Agent, null)!)
				Included.Add(Localizer.LocalizeObjectType(Agent));
		}
		return Included;
	}

	private static IEnumerable<Type> LoadableTypes(System.Reflection.Assembly Assembly)
	{
		try
		{
			return Assembly.GetTypes();
		}
		catch (ReflectionTypeLoadException Error)
		{
			return Error.Types.WhereIsNotNull();
		}
	}

	/// <summary>
	/// Turns on, in place, every include that the options offer as a switch: each Include_ flag, and
	/// the switches that an Include_ option holds (a version option's Latest and Historical). Includes
	/// that need a value (a path, a date range) are the test's to give.
	/// </summary>
	public static T EveryInclude<T>(T Options) where T : MigrationEngineOptionsBase
	{
		foreach (var Property in Options.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(x => x.Name.StartsWith("Include_") && x.CanWrite && x.GetIndexParameters().Length == 0))
		{
			if (Property.PropertyType == typeof(bool))
				Property.SetValue(Options, true);
			else if (SwitchOn(Property.PropertyType, Property.GetValue(Options)) is { } Value)
				Property.SetValue(Options, Value);
		}
		return Options;
	}

	private static object? SwitchOn(Type Type, object? Current)
	{
		Type = Nullable.GetUnderlyingType(Type) ?? Type;
		if (Type.IsAbstract || Type.IsGenericTypeDefinition || Type.IsAssignableTo(typeof(IFlagOption)) == false || Type.GetConstructor(System.Type.EmptyTypes) is null)
			return null;
		var Properties = Type.GetProperties(BindingFlags.Public | BindingFlags.Instance);
		var Switch = Properties.FirstOrDefault(x => x.Name is nameof(IncludeEngineOption.Include) or nameof(AgentOptionsFlag.Enabled) && x.PropertyType == typeof(bool) && x.CanWrite);
		var Parts = Properties.Where(x => x.CanWrite && x.PropertyType.IsAssignableTo(typeof(IFlagOption))).ToList();
		if (Switch is null && Parts.Count == 0 || Properties.Any(x => x.Name == "Value"))
			return null;
		var Value = Current is null ? System.Activator.CreateInstance(Type)! : typeof(object).GetMethod("MemberwiseClone", BindingFlags.NonPublic | BindingFlags.Instance)!.Invoke(Current, null)!;
		Switch?.SetValue(Value, true);
		foreach (var Part in Parts)
			if (SwitchOn(Part.PropertyType, Part.GetValue(Value)) is { } PartValue)
				Part.SetValue(Value, PartValue);
		return Value;
	}

	/// <summary>
	/// Hands on what is logged, keeping the agents' start and finish lines and the exceptions, each
	/// with the agent whose prefix it carries (an agent stopped by an error that the test expects,
	/// such as an unserved query of its cache, need not finish).
	/// </summary>
	private sealed class Recorder(ILogger Target) : ILogger
	{
		public List<(string Template, string Name)> Started { get; } = [];

		public List<(Exception Error, string? Agent)> Errors { get; } = [];

		public void Log(LogLevel Type, Exception? exception, string messageTemplate, params object?[] propertyValues)
		{
			lock (Started)
			{
				if (messageTemplate.EndsWith("Starting {Type}") || messageTemplate.EndsWith("Finished {Type}"))
					Started.Add((messageTemplate[^15..], $"{propertyValues[^1]}"));
				if (exception is not null)
					Errors.Add((exception, messageTemplate.StartsWith("{TypePrefix1_") ? $"{propertyValues[0]}" : null));
			}
			Target.Log(Type, exception, messageTemplate, propertyValues);
		}

		public void Dispose()
		{
		}
	}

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
