/*
 * Declares a main-window extender placed at the bottom of the right panel under the Transform and
 * Utilities names, whose designer control opens a window from a supplied factory. The extender
 * passes its fixed location and names to the base class along with the caller's constructor, which
 * builds the designer from a context. The designer cannot be created without its CreateWindow
 * factory and Context, because both are required init properties.
 */
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Markup;
using UniversalMigrator.Wpf;
using Framework.Windows.Wpf;
using PostSharp.Patterns.Model;
using System.Collections.Immutable;

namespace UniversalMigrator.Transform.Email.Wpf;

internal class InterfaceExtension : MainWindowExtender<InterfaceExtensionDesigner>
{
    public static ImmutableArray<string> ExtenderNames { get; } = ["Transform", "Utilities"];
    public static MainWindowExtenderLocation ExtenderLocation { get; } = MainWindowExtenderLocation.RightPanelBottom;

    public InterfaceExtension(Func<MainWindowExtenderContext, InterfaceExtensionDesigner> Constructor) : base(ExtenderLocation, ExtenderNames, Constructor) { }
}

/// <summary>
/// Interaction logic for InterfaceExtensionDesigner.xaml.
/// </summary>
[DesignTimeVisible(false)]
[ToolboxItem(false)]
public partial class InterfaceExtensionDesigner : UserControl
{
    public InterfaceExtensionDesigner() {
        InitializeComponent();
    }

    public required Func<MainWindow> CreateWindow { get; init; }

    public required MainWindowExtenderContext Context { get; init; }

    private void LaunchApp_Click(object sender, System.Windows.RoutedEventArgs e) {
        // Marking the click handled stops it from routing further up the tree. CreateWindow runs
        // on every click, so whether repeated clicks reuse a window depends on that factory.
        e.Handled = true;

        this.CreateWindow().Show();
    }
}
