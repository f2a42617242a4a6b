// Not in the repository: the desktop screen of the document-file-to-communication transform, written
// from its registration (Plugin) and its neighbours (the transform tile of 148, the tab hosts of the
// utilities): a button among the transforms opens a tab whose run converts the project's stored
// e-mail document files into communications through the transform engine of 323.
using System.Collections.Immutable;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Transform.DocumentFile_To_Communication.Wpf;

internal class InterfaceExtension : MainWindowExtender<InterfaceExtensionDesigner>
{
	public static ImmutableArray<string> ExtenderNames { get; } = ["Transform", "Utilities"];

	public static MainWindowExtenderLocation ExtenderLocation { get; } = MainWindowExtenderLocation.RightPanelBottom;

	public InterfaceExtension(Func<MainWindowExtenderContext, InterfaceExtensionDesigner> Constructor)
		: base(ExtenderLocation, ExtenderNames, Constructor)
	{
	}
}
