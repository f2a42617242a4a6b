using System.Diagnostics;
using System.Security.Cryptography;
using System.Security.Licensing;
using System.Text;
using System.Windows;
using Autofac;
using Framework;
using Framework.CommandLine;
using Framework.Console;
using Framework.Extensions;
using Framework.Products;
using Framework.Telemetry;
using Framework.Windows.Wpf;
using UniversalMigrator.Licensing;
using UniversalMigrator.Licensing.Queue;
using UniversalMigrator.Updates;
using UpdateFramework.Data;
using UpdateCommandLine = UpdateFramework.CommandLine;

namespace UniversalMigrator.EntryPoint;

/// <summary>
/// The launcher every edition's Main hands over to with its licence keys, update package, product
/// and plug-ins. It reads the command line, builds the extension pipeline and runs the window or
/// the console on a single-threaded apartment thread; InvokeAsync's result is the exit code.
/// </summary>
public class Program
{
	public required ImmutableArray<string> Args { get; init; }

	public required LicenseEngineKeyConfiguration<LicenseEngineKey<CompiledLicenseCode>> KeyConfig { get; init; }

	public required PackageJson Package { get; init; }

	public required ProductDefinition Product { get; init; }

	public required UiConfig UiConfig { get; init; }

	public required ConsoleConfig ConsoleConfig { get; init; }

	/// <summary>
	/// 0 when the program ran to its end; 1 when another instance holds the product's instance name,
	/// the window could not open or a project could not be run to its end.
	/// </summary>
	public async Task<int> InvokeAsync()
	{
		var Start = GetEntryPoint(Args);

		if (Start == ProgramEntryPoint.Console && ConsoleConfig.AttachConsole)
			ParentConsole.Attach();

		InvokeUpdateSwitches();

		var Telemetry = CreateTelemetry();

		// Without telemetry these are LogProvider's own defaults.
		var LogProvider = new LogProvider(Product, Telemetry is null ? [] :
		[
			new ConsoleLogFactory(),
			new DebugLogFactory(),
			new ProductDirectoryLogFactory(Product),
			new TelemetryLogFactory(Telemetry),
		]);

		var Logger = LogProvider.CreateLogger<Program>();

		if (!TryClaimInstance(out var Claim))
		{
			Logger.Warning("{Product} is already running.", Product.LongName);
			return 1;
		}

		using (Claim)
		{
			var Pipeline = CreatePipeline(Start, LogProvider, Telemetry).Build(LogProvider);

			return await RunOnStaThreadAsync(() => Start == ProgramEntryPoint.Console ? RunConsoleAsync(Pipeline).GetAwaiter().GetResult() : RunUi(Pipeline, Logger)).DefaultAwait();
		}
	}

	/// <summary>
	/// A product without a telemetry connection string (NoTelemetry) gets no telemetry piece at all.
	/// </summary>
	public TelemetryClientFactory? CreateTelemetry() => Product.TelemetryConnectionString.IsNotBlank() ? new(Product) : null;

	/// <summary>
	/// Without --EntryPoint= the window opens. A value that names no entry point still asks for
	/// something other than the window, so it gets the console, which waits for no window's user.
	/// </summary>
	public static ProgramEntryPoint GetEntryPoint(IEnumerable<string> Args)
		=> ProgramEntryPointArgumentSetParsers.Parse<ProgramEntryPoint>(Args, Default: ProgramEntryPoint.Ui, Unknown: ProgramEntryPoint.Console).EntryPoint.GetValueOrDefault();

	/// <summary>
	/// The pieces both starts share, then the window's or the console's own. Extensions start in the
	/// order they are added here and stop in the reverse order.
	/// </summary>
	public ExtensionPipelineBuilder CreatePipeline(ProgramEntryPoint Start, LogProvider LogProvider, TelemetryClientFactory? Telemetry)
	{
		var Builder = new ExtensionPipelineBuilder()
			.RegisterInstance(Product)
			.RegisterInstance(Package)
			.RegisterInstance(KeyConfig)
			.RegisterInstance(LogProvider)
			.RegisterInstance(new CommandLineArguments { Values = Args })
			.RegisterInstance(new LicenseEngine())
			.RegisterType<PipelineControllerExtension>();

		if (Telemetry is not null)
			Builder = Builder.RegisterInstance(Telemetry).RegisterAndStart<TelemetryFlushingExtension>();

		Builder = Builder.RegisterAndStart<TrimMemoryBackgroundTaskExtension>();

		// The watcher stops the program when its parent exits; given no parent it would stop it at once.
		if (ParentProcessCommandLineArgumentSetParser.StaticParse(Args).ParentProcessId > 0)
			Builder = Builder.RegisterAndStart<ParentProcessPipelineController>();

		Builder = Builder
			.RegisterAndStart<BackgroundUpdateQueueExtension>()
			.RegisterAndStart<BackgroundUpdateCheckExtension>()
			.RegisterAndStart<LoadLicenseQueueExtension>();

		if (Start == ProgramEntryPoint.Console)
		{
			// With project files the console runs them and stops; without, it waits at the command
			// loop for "quit". Either way the pipeline holds at the suspend step until then.
			Builder = Builder.Include(ConsoleConfig.Plugins);

			Builder = ConsoleProjectsExtension.ProjectFiles(Args).IsEmpty
				? Builder.RegisterAndStart<ConsoleCommands>()
				: Builder.RegisterAndStart<ConsoleProjectsExtension>();

			return Builder.RegisterAndStart<SuspendPipelineExtension>();
		}

		Builder = Builder.RegisterAndStart<LoadLicenseCheckExtension>();

		if (Telemetry is not null)
			Builder = Builder.RegisterAndStart<WpfTelemetryExtension>();

		return Builder.Include(UiConfig.Plugins);
	}

	/// <summary>
	/// The updater's switches: --help shows them and --updateconfig-write writes this package's update
	/// configuration beside the program, each then ending the process; --InvokedBy, which an update
	/// passes to the version it starts, names the caller and does nothing here.
	/// </summary>
	private void InvokeUpdateSwitches()
	{
		List<UpdateCommandLine.CommandLineParser> Parsers =
		[
			UpdateCommandLine.CommandLineParsers.ShowHelp(),
			UpdateCommandLine.CommandLineParsers.WriteConfiguration(Package),
			UpdateCommandLine.CommandLineParsers.InvokedBy(),
		];

		var Results = UpdateCommandLine.CommandLineParsers.Parse(Parsers, [.. Args]);

		foreach (var Action in Results.OfType<UpdateCommandLine.CommandLineAction>().Where(x => x.Enabled))
			Action.Invoke(Results);
	}

	/// <summary>
	/// Claims the product's instance name, made of the parts Product.ConcurrentInstances asks for
	/// besides the product itself (program file, version, user, session, process), machine-wide with
	/// PerMachine and else within the session. False when another instance holds it; None claims
	/// nothing and allows any number of instances.
	/// </summary>
	private bool TryClaimInstance(out IDisposable? Claim)
	{
		Claim = null;

		var Scope = Product.ConcurrentInstances;

		if (Scope == ConcurrentInstances.None)
			return true;

		List<string?> Parts = [Product.Guid == Guid.Empty ? Product.ShortName : $"{Product.Guid}"];

		if (Scope.HasFlag(ConcurrentInstances.PerApplication))
			Parts.Add(Environment.ProcessPath);
		if (Scope.HasFlag(ConcurrentInstances.PerApplicationVersion))
			Parts.Add($"{Product.Version}");
		if (Scope.HasFlag(ConcurrentInstances.PerUser))
			Parts.Add(Environment.UserName);
		if (Scope.HasFlag(ConcurrentInstances.PerSession))
			Parts.Add($"{Process.GetCurrentProcess().SessionId}");
		if (Scope.HasFlag(ConcurrentInstances.PerProcess))
			Parts.Add($"{Environment.ProcessId}");

		// Hashed, because a name may not hold the path's separators.
		var Name = (Scope.HasFlag(ConcurrentInstances.PerMachine) ? @"Global\" : @"Local\")
			+ Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(string.Join("\n", Parts))));

		var Instance = new Mutex(false, Name, out var CreatedNew);

		if (CreatedNew)
			Claim = Instance;
		else
			Instance.Dispose();

		return CreatedNew;
	}

	/// <summary>
	/// Runs on its own thread, in a single-threaded apartment where there are apartments (Windows):
	/// WPF needs one, and an async Main continues on pool threads.
	/// </summary>
	private static Task<int> RunOnStaThreadAsync(Func<int> Body)
	{
		var Result = new TaskCompletionSource<int>(TaskCreationOptions.RunContinuationsAsynchronously);

		var StaThread = new Thread(() =>
		{
			try
			{
				Result.SetResult(Body());
			}
			catch (Exception E)
			{
				Result.SetException(E);
			}
		});

		if (OperatingSystem.IsWindows())
			StaThread.SetApartmentState(ApartmentState.STA);

		StaThread.Start();

		return Result.Task;
	}

	/// <summary>
	/// Runs a console pipeline (see CreatePipeline): starting it returns once the program is asked to
	/// stop. The result is the projects' exit code, 0 at the command loop.
	/// </summary>
	public static async Task<int> RunConsoleAsync(ExtensionPipeline Pipeline)
	{
		await ExtensionHelpers.StartExtension.InvokeAsync(Pipeline).DefaultAwait();
		await ExtensionHelpers.StopExtension.InvokeAsync(Pipeline).DefaultAwait();

		return Pipeline.Container.ResolveOptional<ConsoleProjectsExtension>()?.ExitCode ?? 0;
	}

	/// <summary>
	/// Starts the pipeline inside the application's dispatcher and shows the main window; the
	/// application ends when the window closes or anything else stops the program.
	/// </summary>
	private static int RunUi(ExtensionPipeline Pipeline, ILogger Logger)
	{
		var App = new Application { ShutdownMode = ShutdownMode.OnMainWindowClose };

		ILifetimeScope? WindowScope = null;

		App.Startup += async (_, _) =>
		{
			try
			{
				await ExtensionHelpers.StartExtension.InvokeAsync(Pipeline);

				Pipeline.Container.Resolve<PipelineControllerExtension>().Token.Register(() => App.Dispatcher.InvokeAsync(App.Shutdown));

				var Window = CreateMainWindow(Pipeline.Container, out WindowScope);
				App.MainWindow = Window;
				Window.Show();
			}
			catch (Exception E)
			{
				Logger.Fatal(E, "The main window could not be opened.");
				App.Shutdown(1);
			}
		};

		var ExitCode = App.Run();

		Pipeline.Container?.Resolve<PipelineControllerExtension>().Stop();
		WindowScope?.Dispose();

		// Off this thread: its dispatcher has shut down and would never run a continuation.
		Task.Run(() => ExtensionHelpers.StopExtension.InvokeAsync(Pipeline)).GetAwaiter().GetResult();

		return ExitCode;
	}

	/// <summary>
	/// The window is the interface that the last registered IUiExtension names (the branding
	/// registers MainWindowExtension); the container supplies its constructor's arguments.
	/// </summary>
	private static Window CreateMainWindow(IContainer Container, out ILifetimeScope Scope)
	{
		var WindowType = (Type)Container.Resolve<IUiExtension>().Interface;

		Scope = Container.BeginLifetimeScope(x => x.RegisterType(WindowType));

		return (Window)Scope.Resolve(WindowType);
	}
}
