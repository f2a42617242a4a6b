using Framework;
using Framework.CommandLine;
using Framework.Extensions;
using Mono.Options;
using UniversalMigrator.Engine.Launcher;
using UniversalMigrator.Licensing;
using UniversalMigrator.Licensing.Queue;
using UniversalMigrator.Projects;

namespace UniversalMigrator.EntryPoint;

/// <summary>
/// The console's work: runs the project files named with --Project= one after another, then stops
/// the program. ExitCode is 1 when a project could not be run to its end.
/// </summary>
public class ConsoleProjectsExtension : BackgroundTaskExtension
{
	/// <summary>
	/// The log provider is taken here, so the projects' output reaches the program's logs.
	/// </summary>
	public ConsoleProjectsExtension(LogProvider LogProvider)
	{
		this.LogProvider = LogProvider;
	}

	public required CommandLineArguments ProgramArguments { protected get; init; }

	public required IEnumerable<ScriptableEngineSource> Sources { protected get; init; }

	public required LicenseEngine LicenseEngine { protected get; init; }

	public required LoadLicenseQueueExtension LoadLicenseQueue { protected get; init; }

	public int ExitCode { get; private set; }

	public static ImmutableArray<string> ProjectFiles(IEnumerable<string> Args)
	{
		var Files = ImmutableArray.CreateBuilder<string>();

		new OptionSet
		{
			{ "Project=", "a project file to run in the console", (string x) => Files.Add(x) },
		}.Parse(Args);

		return Files.ToImmutable();
	}

	protected override async Task BackgroundTaskAsync(CancellationToken Token)
	{
		try
		{
			// The scripts run with the program's licences, so those are loaded before the first one.
			await await LoadLicenseQueue.QueueAsync(Token).DefaultAwait();

			var Launcher = new ProjectLauncher { Sources = Sources, License_Engine = LicenseEngine, Logger = Logger! };

			foreach (var FileName in ProjectFiles(ProgramArguments.Values))
			{
				Logger?.Information("Running {Project}", FileName);

				await Launcher.RunAsync(ProjectLauncher.Read(FileName), Token).DefaultAwait();
			}
		}
		catch (Exception E)
		{
			Logger?.Error(E, "The project could not be run to its end.");
			ExitCode = 1;
		}

		Controller.Stop();
	}
}
