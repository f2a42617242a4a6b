// Not in the repository: the desktop entry of the IxroNo export from Clio, written after the other
// modules' desktop entries (265) and the IxroNo import's (221).
using System.Collections.Immutable;
using Framework;

namespace UniversalMigrator.Extract.IxroNo.Clio.Wpf;

public static class Plugin
{
	/// <summary>
	/// The extenders that this module's export window is opened with.
	/// </summary>
	public static ImmutableArray<Type> ExtenderTypes { get; } =
	[
		typeof(LoadProject.MigrationWindowExtender),
	];

	/// <summary>
	/// Adds the launch tile and the export window's extenders to the builder and returns the
	/// builder so calls can be chained.
	/// </summary>
	public static ExtensionPipelineBuilder Register(ExtensionPipelineBuilder Builder) => Builder
		.RegisterType<InterfaceExtension>()
		.RegisterType(ExtenderTypes);
}
