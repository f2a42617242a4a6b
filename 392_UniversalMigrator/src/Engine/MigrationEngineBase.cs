using Autofac;
using Autofac.Features.ResolveAnything;
using Framework;
using Framework.IO;
using System.Reflection;
using System.Text.Json;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Projects;
using UniversalMigrator.References;
using System.Text.Json.Serialization;
using UniversalMigrator.Licensing;
using UniversalMigrator.Licensing.Connectivity;
using UniversalMigrator.Storage;
using System.Collections.Concurrent;
using UniversalMigrator.Agents.Exceptions;
using System.Runtime.InteropServices;

namespace UniversalMigrator.Engine
{
	/// <summary>
	/// The MigrationEngine is used to run the migration programatically.  All options are required.
	/// </summary>
	public abstract partial class MigrationEngineBase<TOptions, TLocalizer>
		where TOptions : MigrationEngineOptionsBase
		where TLocalizer : Localizer, new()
	{
		/// <summary>
		/// The localization class used to translate resources.
		/// </summary>
		protected internal TLocalizer Localizer { get; }

		protected MigrationEngineBase()
			: base()
		{
			this.Localizer = new TLocalizer();
		}

		/// <summary>
		/// Invoke the migration engine with the provided options.  Use a logger that has already been setup.
		/// </summary>
		/// <param name="Options">Options.</param>
		/// <param name="Logger">Logger.</param>
		/// <param name="Token">CancellationToken.</param>
		public async IAsyncEnumerable<object> InvokeAsync(TOptions Options, ILogger Logger = null, CancellationToken Token = default)
		{
			MigrationStartedTimeStamp MigrationStarted = new MigrationStartedTimeStamp();

			// The output log is saved to a file.
			this.Logger_CreateOrDefault(Logger, Options.Include_OutputLog_CachePath, out var OutputLogLogger, out var OutputLogLoggerDispose, out var OutputLogLoggerLogHistory);

			using var OutputLogDispose = OutputLogLoggerDispose;

			// Ensure that a cancellation token is available.
			this.Token_CreateOrDefault(Token, out var _Token, out var TokenDispose);

			using var TokenDispose2 = TokenDispose;

			// Licenses are loaded before options are logged, because the license can rewrite the
			// options that are printed below.
			var LicenseEngine = await this.LicenseEngine_GetAsync(OutputLogLogger, Options, _Token).DefaultAwait();

			var OptionsToUse = this.Options_ApplyLicenseLimits(Options, LicenseEngine);

			//  These are the objects that will be made available to the DI container for injection to create agents and actions.
			var ExtraObjects = new List<object>()
			{
				OutputLogLoggerLogHistory,
				MigrationStarted,
			};

			// The type name comes from the caller's options, while the JSON comes from the
			// license-adjusted and anonymized copy.
			var LimitedAction_Type = Options.GetType();

			var AppVersion = this.GetType().Assembly.GetName().Version;

			// Only the anonymized copy is serialized for replay, so subclasses can blank values
			// before they reach the log.
			var OptionsAnonymized = this.Options_Anonymize(OptionsToUse);

			var RunScriptAction = new RunScriptActionJson()
			{
				Type = LimitedAction_Type.FullName,
				Json = StaticJsonSerializer<MigrationEngineJsonSerializer>.Instance.SerializeToElement(OptionsAnonymized),
			};

			var RunScriptActionJsonText = StaticJsonSerializer<MigrationEngineJsonSerializer>.Instance.Serialize(RunScriptAction);

			this.Output_OptionsModifed(OutputLogLogger, Options, OptionsToUse);

			OutputLogLogger.Information("Universal Migrator {Version} - {OptionsType}\nThe following options can be used to replay these actions:\n{Options}", AppVersion, LimitedAction_Type, RunScriptActionJsonText);

			var Limits = this.Limits_Get(OptionsToUse, LicenseEngine);

			this.Output_ShowLicenseLimitations(OutputLogLogger, Limits);

			// Do not go through with running the migration if the user doesn't have a license.
			if (Limits.Enabled == true)
			{
				// Use DI so that agents can use other agents without creating them directly.
				using var Container = await this.DIContainer_CreateAsync(OutputLogLogger, OptionsToUse, ExtraObjects).DefaultAwait();

				var Parameters = new List<object>()
				{
					ExtraObjects,
				};

				foreach (var Phase in GetAllMigrationEnginePhases())
				{
					// Parameters is copied into an array here, so items yielded during this phase
					// only reach the phases after it.
					var PhaseInvoker = new MigrationEnginePhaseInvoker()
					{
						Phase = Phase,
						Factories = ImmutableCollectionsMarshal.AsImmutableArray(Phase.GetActions().ToArray()),
						Container = Container,
						Localizer = this.Localizer,
						Logger = OutputLogLogger,
						Options = OptionsToUse,
						Parameters = ImmutableCollectionsMarshal.AsImmutableArray(Parameters.ToArray()),
					};

					// Null results are dropped before they are stored or yielded, so later phases
					// and callers only see non-null items.
					await foreach (var PhaseItem in PhaseInvoker.InvokeAsync(_Token).WhereIsNotNull().DefaultAwait())
					{
						// Each yielded item is kept in Parameters; the next phase's invoker takes
						// a snapshot of this list, so later phases can consume earlier results.
						Parameters.Add(PhaseItem);
						yield return PhaseItem;
					}
				}
			}

			var MigrationDuration = DateTimeOffset.Now - MigrationStarted.Value;

			OutputLogLogger.Information("Complete!  Total Duration: {Duration}", MigrationDuration);
			// Repeated at the end so the override warning is still visible after long phase
			// output.
			this.Output_OptionsModifed(OutputLogLogger, Options, OptionsToUse);
		}

		internal IEnumerable<IMigrationEnginePhase> GetAllMigrationEnginePhases()
		{
			// Phase order matters: delete the old project, create the new project, run the
			// subclass phases, then the completion script last.
			List<IMigrationEnginePhase> Phases = new List<IMigrationEnginePhase>();

			// Remove any possible existing project files.
			Phases.Add(IMigrationEnginePhases.CreateLocked(InvokeAgent<ProjectDeleteAgent>()));

			// Create the new project file.
			Phases.Add(IMigrationEnginePhases.CreateLocked(InvokeAgent<ProjectCreateAgent>()));

			Phases.AddRange(this.GetCustomMigrationEnginePhases());

			Phases.Add(IMigrationEnginePhases.CreateLocked(InvokeAgent<CompletionScriptAgent>()));

			return Phases.ToArray();
		}

		protected virtual IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases()
		{
			yield break;
		}

		protected static IMigrationEnginePhase CreatePhase(params IEnumerable<IMigrationEngineAction> Actions)
		{
			List<IMigrationEngineAction> ActionsList = new List<IMigrationEngineAction>();
			ActionsList.AddRange(Actions);

			return IMigrationEnginePhases.Create(ActionsList);
		}

		protected static IMigrationEnginePhase CreateLockedPhase(params IEnumerable<IMigrationEngineAction> Actions)
		{
			List<IMigrationEngineAction> ActionsList = new List<IMigrationEngineAction>();
			ActionsList.AddRange(Actions);

			return IMigrationEnginePhases.CreateLocked(ActionsList);
		}

		protected static IMigrationEnginePhase[] CreatePhases(params IEnumerable<IMigrationEnginePhase> Actions)
		{
			return Actions.ToArray();
		}

		protected static IMigrationEngineAction InvokeAgent<T>()
			where T : IAgent
		{
			return IMigrationEngineActions.InvokeAgent<T>();
		}

		/// <summary>
		/// Create the filename for the output log.
		/// </summary>
		private string GetLogFileName()
		{
			DateTimeOffset Now = DateTimeOffset.Now;

			var DateTimeNameFormated = $"{Now:yyyy-MM-dd @ HH.mm zzz (hh.mm tt)}";

			// Drops the UniversalMigrator part so the remaining namespace parts name the log file
			// after the date, e.g. "2024-01-31 @ 14.05 +00:00 (02.05 PM) - Engine - ".
			var NamespaceNameParts = this.GetType().Namespace.SplitDot().Where(x => x.AsText().Equals("UniversalMigrator") == false).ToList();

			List<string> Name = new List<string>();
			Name.Add(DateTimeNameFormated);
			Name.AddRange(NamespaceNameParts);
			// The trailing empty entry makes the joined name end with the separator.
			Name.Add("");

			return Name.JoinSeparator(1);
		}

		internal void Logger_CreateOrDefault(ILogger Input, Include_OutputLog_CachePath? Include_OutputLog_CachePath, out ILogger Logger, out IDisposable ToDispose, out ConcurrentQueue<ActionLoggerEntry> LogHistory)
		{

			List<IDisposable> LoggersToDispose = new List<IDisposable>();

			ILogger? DefaultConsoleLogger = null;

			// A console logger is added only when the caller did not supply one; the caller's
			// logger is never added to the dispose list.
			if (Input == null)
			{
				// Add a console logger by default in a factory model so that themes and defaults can be changed.
				DefaultConsoleLogger = ConsoleLogger.Create();
				LoggersToDispose.Add((IDisposable)DefaultConsoleLogger);
			}

			ILogger? OutputLogger = null;

			var OutputLogFolder = Include_OutputLog_CachePath?.JoinPath();

			// The file log is written only when the cache path resolves to a non-blank folder.
			if (OutputLogFolder != null && OutputLogFolder.IsNotBlank())
			{
				// Write a log file so that there is a track record for any migration that is performed.
				var OutputLogFile = GetLogFileName();

				//  Create a logger automagically for writing a new log file to a destination folder.
				OutputLogger = new DirectoryLogFactory(OutputLogFolder).Create(new LogFactoryArgs()
				{
					Name = OutputLogFile,
				});

				LoggersToDispose.Add((IDisposable)OutputLogger);
			}

			//  Create an additional logger for any callers that want a collection of logs.
			ILogger? ActionLogger = null;

			// The log history queue is always created and shared with the DI container, so agents
			// can read every entry logged during the run.
			ConcurrentQueue<ActionLoggerEntry> LogHistoryItems = new ConcurrentQueue<ActionLoggerEntry>();

			LogHistory = LogHistoryItems;

			ActionLogger = Framework.ActionLogger.Create(x => LogHistoryItems.Enqueue(x));
			LoggersToDispose.Add((IDisposable)ActionLogger);

			// The null-forgiving entries are filtered out by WhereIsNotNull before the loggers are
			// combined.
			Logger = new ILogger[]
			{
				Input!,
				DefaultConsoleLogger!,
				OutputLogger!,
				ActionLogger!,
			}.WhereIsNotNull().Aggregate().Build();

			ToDispose = LoggersToDispose.Aggregate();
		}

		private void Token_CreateOrDefault(CancellationToken Input, out CancellationToken Token, out IDisposable? DisposeToken)
		{
			// A default token means the caller gave none, so Ctrl+C cancellation is wired to the
			// console and the source is disposed with the run.
			if (Input == default)
			{
				//  Allow cancelling with CTRL+C.
				var ConsoleCancellationTokenSource = System.Threading.ConsoleCancellationTokenSource.CreateAndRegister();

				Token = ConsoleCancellationTokenSource.Token;
				DisposeToken = ConsoleCancellationTokenSource;
			}
			else
			{
				Token = Input;
				// A caller-supplied token is not owned here, so nothing is disposed for it.
				DisposeToken = default;
			}
		}

		private async Task<LicenseEngine> LicenseEngine_GetAsync(ILogger Logger, TOptions Options, CancellationToken Token)
		{
			var ret = new LicenseEngine();

			// License sources in priority order: an explicit code, then a supplied engine, then
			// the online service.
			if (Options.License_Code.IsNotBlank())
			{
				ret.Load(Options.License_Code);
			}
			else if (Options.License_Engine is { } OptionsLicenseEngine)
			{
				ret = OptionsLicenseEngine;
			}
			else
			{
				// Attempt to load a license file.
				try
				{
					Logger.Information("Loading licenses from server...");

					ApiClient ApiClient = new ApiClient();

					var LicenseRequest = LicenseRequests.CurrentUser.Encode();

					var LoadedLicenses = await ApiClient.GetLicenseAsync(LicenseRequest, Token).DefaultAwait();

					int NumberLicenses = 0;

					foreach (var LoadedLicense in LoadedLicenses)
					{
						// Only licenses that TryLoad accepts are counted, so the logged count can
						// be lower than the number received.
						if (ret.TryLoad(LoadedLicense) != null)
						{
							NumberLicenses++;
						}
					}

					Logger.Information("Successfully loaded {Licenses} licenses from server.", NumberLicenses);
				}
				catch (Exception E)
				{
					// A failed download is logged and the run continues with an empty engine, so
					// the limits check decides whether anything runs.
					Logger.Error(E, "Unable to load licenses.");
				}
			}

			return ret;
		}

		private TOptions Options_ApplyLicenseLimits(TOptions Input, LicenseEngine LicenseEngine)
		{
			bool Any = false;
			// Copies the options with an empty "with", so overrides never touch the caller's
			// instance; the copy is returned only if some setter actually ran.
			var OptionsToUse = (TOptions)((MigrationEngineOptionsBase)Input with { });

			var Actions = LicenseEngine.LicenseCodes.SelectMany(x => x.SettingActions).Select(x => x).ToList();

			var Properties = Input.GetType().GetProperties();

			// Pairs every license setting action with every public instance property that has a
			// parameterless getter and a one-argument setter, keeps pairs whose property pattern
			// matches the name, then groups the actions per property.
			foreach (var PropertyActions in Actions
				.SelectMany(Action => Properties, (Action, Property) => new { Action, Property })
				.Select(x => new
				{
					x.Action,
					x.Property,
					Getter = x.Property.GetGetMethod(),
					Setter = x.Property.GetSetMethod(),
				})
				.Where(x => x.Getter is not null && !x.Getter.IsStatic && x.Getter.GetParameters().Length is 0)
				.Where(x => x.Setter is not null && !x.Setter.IsStatic && x.Setter.GetParameters().Length is 1)
				.Where(x => x.Action.Property.IsMatch(x.Property.Name))
				.GroupBy(x => (x.Property, x.Getter, x.Setter), x => x.Action))
			{
				(var Property, var Getter, var Setter) = PropertyActions.Key;

				if (Getter is not null && Setter is not null)
				{
					try
					{
						var OldValue = Getter.Invoke(OptionsToUse, null);

						var OldValueJson = StaticJsonSerializer<MigrationEngineJsonSerializer>.Instance.Serialize(OldValue);

						List<string> ReplacedValues = new List<string>();

						foreach (var PropertyAction in PropertyActions)
						{
							// The current value is compared as JSON text, so an action's OldValue
							// pattern must match the serialized form, e.g. a string property
							// holding abc is matched as "abc" with quotes.
							if (PropertyAction.OldValue.IsMatch(OldValueJson) == true)
							{
								ReplacedValues.Add(PropertyAction.NewValue);
							}
						}

						// Every matching action is applied in turn, so when several match, the
						// last one in license order decides the final value.
						foreach (var ReplacedValue in ReplacedValues)
						{
							var NewRaw = StaticJsonSerializer<MigrationEngineJsonSerializer>.Instance.Deserialize(ReplacedValue, Property.PropertyType);

							if (NewRaw is not null)
							{
								Setter.Invoke(OptionsToUse, new[] { NewRaw });

								Any = true;
							}
						}
					}
					catch (Exception E)
					{
						// A value that fails to read, serialize or set is skipped, and that
						// property keeps its current value.
						E.Ignore();
					}
				}
			}

			// Returning the original instance when nothing changed keeps the reference comparison
			// in Output_OptionsModifed quiet for unlicensed or unaffected runs.
			return Any == false ? Input : OptionsToUse;
		}

		protected virtual TOptions Options_Anonymize(TOptions Source)
		{
			var Dest = (TOptions)((MigrationEngineOptionsBase)Source with { });
			return Dest;
		}

		/// <summary>
		/// Create the DI container.  Call the Autofac entry points to build everything.
		/// </summary>
		internal async Task<IContainer> DIContainer_CreateAsync(ILogger Logger, TOptions OptionsToUse, List<object> ExtraObjects)
		{
			//  Use Autofac for DI (Dependency Injection).
			var Builder = new ContainerBuilder();

			await this.DIContainer_ApplyDefaults(Logger, OptionsToUse, Builder, ExtraObjects).DefaultAwait();
			await this.DIContainer_Customize(Builder, OptionsToUse).DefaultAwait();

			return Builder.Build();
		}

		/// <summary>
		/// Common DI Container configuration.
		/// </summary>
		private Task DIContainer_ApplyDefaults(ILogger Logger, TOptions OptionsToUse, ContainerBuilder Builder, List<object> ExtraObjects)
		{
			// Register any extra objects by both their static type and dynamic type.  This allows inheritted types to act at the base type.
			foreach (var ExtraObject in ExtraObjects)
			{
				// Registered under every base type so consumers can resolve them by any ancestor
				// type.
				Builder.RegisterInstance(ExtraObject).As(ExtraObject.GetType().AllBaseTypes().ToArray());
			}

			// PhaseStarted is unique every time it's requested so that they each are able to determine how many items have been processed only by child phases.
			Builder.Register(x => new PhaseStartedTimeStamp()).InstancePerLifetimeScope();

			// AgentStarted is unique every time an agent is created.
			Builder.Register(x => new AgentStartedTimeStamp()).InstancePerDependency();

			// Ensure the localizer is available everwhere.
			Builder.RegisterInstance(this.Localizer).As(this.Localizer.GetType().AllBaseTypes().ToArray());

			// Ensure these objects are readily available to the system.
			Builder.RegisterInstance(OptionsToUse).As(OptionsToUse.GetType().AllBaseTypes().ToArray());
			// The caller manages the combined logger's lifetime through the dispose list, so the
			// container must not dispose it.
			Builder.RegisterInstance(Logger).ExternallyOwned();

			var Project = OptionsToUse.Project_Database;

			if (Project != null)
			{
				//  The project database (target database for the migration).
				Func<MigrationDbContext> MigrationDbContextFactory = Project.ConnectionType switch
				{
					DatabaseConnectionType.SqlServer => () => MigrationDbConnection.SqlServer.ConnectTo(Project.ConnectionString),
					DatabaseConnectionType.Sqlite => () => MigrationDbConnection.Sqlite.ConnectTo(Project.ConnectionString),
					DatabaseConnectionType.Npgsql => () => MigrationDbConnection.Npgsql.ConnectTo(Project.ConnectionString),
					DatabaseConnectionType.MySql => () => MigrationDbConnection.MySql.ConnectTo(Project.ConnectionString),
					DatabaseConnectionType.Jet => () => MigrationDbConnection.Jet.ConnectTo(Project.ConnectionString),
					_ => () => MigrationDbConnection.SqlServer.ConnectTo(Project.ConnectionString),
				};

				Builder.Register(x => MigrationDbContextFactory()).InstancePerDependency().ExternallyOwned();  //The context will always be disposed always explicitly so make sure the DI container doesn't own it.  Instance_Dependancy.
			}

			var EngineOptions = this.DIContainer_GetEngineOptions(OptionsToUse);

			foreach (var EngineOption in EngineOptions)
			{
				Builder.RegisterInstance(EngineOption).As(EngineOption.GetType().AllBaseTypes().ToArray());
			}

			// Allow resolving cross cutting actions.
			var Source = new Autofac.Features.ResolveAnything.AnyConcreteTypeNotAlreadyRegisteredSource();

			// Concrete types resolved implicitly are shared within a lifetime scope instead of
			// being created anew on each request.
			Source = Source.WithRegistrationsAs(x => x.InstancePerLifetimeScope());

			Builder.RegisterSource(Source);

			return Task.CompletedTask;
		}

		private HashSet<IEngineOption> DIContainer_GetEngineOptions(TOptions Input)
		{
			HashSet<IEngineOption> ret = new HashSet<IEngineOption>();

			List<object> ToAdd = new List<object>() { Input };

			// Walks the options graph for nested engine options; the set stops repeats, so a cycle
			// of options cannot loop forever.
			while (true)
			{
				// An empty work list yields null and ends the walk.
				var ObjectToAdd = ToAdd.GetConsumingEnumerableLast().FirstOrDefault();

				if (ObjectToAdd == null)
				{
					break;
				}

				var Properties = ObjectToAdd.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.FlattenHierarchy | BindingFlags.GetProperty);

				foreach (var Property in Properties)
				{
					if (Property.PropertyType.IsAssignableTo(typeof(IEngineOption)) == true)
					{
						if (Property.GetValue(ObjectToAdd) is IEngineOption EngineOption)
						{
							if (ret.Add(EngineOption))
							{
								ToAdd.Add(EngineOption);
							}
						}
					}
				}
			}

			return ret;
		}

		/// <summary>
		/// Override the DI container to provide additional registrations.
		/// </summary>
		protected virtual Task DIContainer_Customize(ContainerBuilder Builder, TOptions Options)
		{
			return Task.CompletedTask;
		}

		private AgentLimits Limits_Get(TOptions OptionsToUse, LicenseEngine LicenseEngine)
		{

			var Limits = new AgentLimits();

			foreach (var LicenseCode in LicenseEngine
				.LicenseCodes
				.SelectMany(x => x.EngineActions.Select(y => new { X = x, Y = y }))
				.OrderBy(x => x.Y.Action)
				.Where(x => x.Y.Matches(OptionsToUse))
				.Select(x => x.Y)
				.ToList())
			{
				Limits = LicenseCode.ApplyTo(Limits);
			}

			return Limits;
		}

		protected void Output_OptionsModifed(ILogger Logger, TOptions Item1, TOptions Item2)
		{
			if ((MigrationEngineOptionsBase)Item1 != (MigrationEngineOptionsBase)Item2)
			{
				Logger.Warning("Migration options have been overridden by your license.");
			}
		}

		private void Output_ShowLicenseLimitations(ILogger Logger, AgentLimits Limits)
		{
			if (Limits.Enabled == false)
			{
				Logger.Warning("Your license does not allow usage of this feature.");
				return;
			}

			if (Limits.Randomize == true)
			{
				Logger.Warning("Due to your license, some values are randomized.");
			}

			// Int32.MaxValue counts as unlimited and gives no warning.
			if (Limits.Items_Max is { } Items_Max && Items_Max != Int32.MaxValue)
			{
				Logger.Warning("Your license only allows the first {count} items to be processed.  Upgrade your license to process more.", Items_Max);
			}
		}

		protected void Output_WriteHeader()
		{
		}
	}
}
