using Framework;

namespace UniversalMigrator.EntryPoint;

/// <summary>
/// The console's start: the plug-ins that give it its scriptable engines, included in their order.
/// </summary>
public record ConsoleConfig
{
	public ImmutableArray<Func<ExtensionPipelineBuilder, ExtensionPipelineBuilder>> Plugins { get; init; } = [];

	/// <summary>
	/// A windowed program has no console of its own: it takes the console it was started from
	/// (Framework.Console.ParentConsole).
	/// </summary>
	public bool AttachConsole { get; init; }
}
