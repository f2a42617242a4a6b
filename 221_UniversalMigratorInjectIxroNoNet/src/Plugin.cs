// Not in the repository: the desktop entry of the IxroNo import into NetDocuments, written after the
// other modules' desktop entries (265) and the window extenders of this part.
using System.Collections.Immutable;
using Framework;

namespace UniversalMigrator.Inject.IxroNo.NetDocuments.Wpf;

public static class Plugin
{
	/// <summary>
	/// The extenders that this module's import window is opened with, in the order they are placed.
	/// </summary>
	public static ImmutableArray<Type> ExtenderTypes { get; } =
	[
		typeof(LoadProject.MigrationWindowExtender),
		typeof(Options.Cleanup.FileExtensions.MigrationWindowExtender),
		typeof(Options.Cleanup.Categories.MigrationWindowExtender),
		typeof(Options.PostMigration.MigrationWindowExtender),
		typeof(Instructions.MigrationWindowExtender),
	];

	/// <summary>
	/// Adds the launch tile and the import window's extenders to the builder and returns the
	/// builder so calls can be chained.
	/// </summary>
	public static ExtensionPipelineBuilder Register(ExtensionPipelineBuilder Builder) => Builder
		.RegisterType<InterfaceExtension>()
		.RegisterType(ExtenderTypes);
}
