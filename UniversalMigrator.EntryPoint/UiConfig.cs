using Framework;

namespace UniversalMigrator.EntryPoint;

/// <summary>
/// The window's start: the plug-ins that fill it, included in their order.
/// </summary>
public record UiConfig
{
	public ImmutableArray<Func<ExtensionPipelineBuilder, ExtensionPipelineBuilder>> Plugins { get; init; } = [];
}
