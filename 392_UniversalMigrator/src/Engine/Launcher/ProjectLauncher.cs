using System.Text.Json;
using Framework;
using UniversalMigrator.Licensing;
using UniversalMigrator.Projects;

namespace UniversalMigrator.Engine.Launcher;

/// <summary>
/// Runs the actions of a project file in their order: a message is logged, a script runs the
/// engine of the options type it names, with the settings it carries. The file is read with the
/// engine's own serializer, so the RunScript text a run logs for replay can be pasted in as it is.
/// </summary>
public class ProjectLauncher
{
	/// <summary>
	/// The engines marked scriptable (EngineIsScriptable); a script can name only their options.
	/// </summary>
	public required IEnumerable<ScriptableEngineSource> Sources { get; init; }

	/// <summary>
	/// Handed to every script, as the window hands its engine to the engines it starts; a licence
	/// code in a script's own settings still comes first.
	/// </summary>
	public LicenseEngine? License_Engine { get; init; }

	public required ILogger Logger { get; init; }

	private static MigrationEngineJsonSerializer Serializer => StaticJsonSerializer<MigrationEngineJsonSerializer>.Instance;

	/// <summary>
	/// The JSON literal null reads as a project without actions.
	/// </summary>
	public static ProjectJson Read(string FileName) => Serializer.Deserialize<ProjectJson>(File.ReadAllText(FileName)) ?? new();

	public async Task RunAsync(ProjectJson Project, CancellationToken Token)
	{
		foreach (var Action in Project.Actions.EmptyIfNull())
		{
			if (Action.ShowMessage is { } Message)
				Logger.Information("{Message}", Message.Message);

			if (Action.RunScript is { } Script)
				await RunAsync(Script, Token).DefaultAwait();
		}
	}

	/// <summary>
	/// Runs the script's engine to its end; what the engine yields is its own output and is not kept.
	/// </summary>
	public async Task RunAsync(RunScriptActionJson Script, CancellationToken Token)
	{
		await foreach (var Item in CreateOptions(Script).InvokeAsync(Logger, Token).DefaultAwait())
		{
		}
	}

	/// <summary>
	/// Reads the script's settings into the options type whose full name it gives; a script without
	/// settings gets the type's defaults.
	/// </summary>
	public MigrationEngineOptionsBase CreateOptions(RunScriptActionJson Script)
	{
		var Type = Sources.SelectMany(x => x.GetTypes()).FirstOrDefault(x => x.FullName == Script.Type)
			?? throw new InvalidOperationException($"No scriptable engine has the options type \"{Script.Type}\".");

		var Options = (MigrationEngineOptionsBase)Serializer.Deserialize(Script.Json?.GetRawText() ?? "{}", Type)!;

		return Options with { License_Engine = License_Engine };
	}
}
