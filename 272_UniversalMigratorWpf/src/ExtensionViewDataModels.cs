using System.Collections.Immutable;
using System.Collections.ObjectModel;

namespace UniversalMigrator.Wpf;

/// <summary>
///     Represents a collection of extension view data models grouped by their location.
/// </summary>
/// <remarks>
///     This also must be a DisplayClass since Rider does not support debugging of source-generated classes yet. We
///     (ab)use this a little in SourceGenerators.MainVisualProperty.CompilationUnitTest to provide a way to see the output.
/// </remarks>
public class ExtensionViewDataModels : DisplayClass
{
    /// <summary>
    ///     The extension view for the extract tab.
    /// </summary>
    public ExtensionViewDataModel Extract { get; }

    /// <summary>
    ///     The extension view for the analyze tab.
    /// </summary>
    public ExtensionViewDataModel Analyze { get; }

    /// <summary>
    ///     The extension view for the inject tab.
    /// </summary>
    public ExtensionViewDataModel Inject { get; }

    /// <summary>
    ///     The extension view for the delete tab.
    /// </summary>
    public ExtensionViewDataModel Delete { get; }

    /// <summary>
    ///     The extension view for the support tab.
    /// </summary>
    public ExtensionViewDataModel Support { get; }

    /// <summary>
    ///     The extension view for the utility tab.
    /// </summary>
    public ExtensionViewDataModel Utility { get; }

    /// <summary>
    ///     The extension view for the header.
    /// </summary>
    public ExtensionViewDataModel Header { get; }

    /// <summary>
    ///     A list of all extension views.
    /// </summary>
    protected ImmutableList<ExtensionViewDataModel> Views { get; }

    /// <summary>
    ///     Initializes a new instance of the <see cref="ExtensionViewDataModels"></see> class.
    /// </summary>
    /// <param name="Extensions">The collection of all extensions.</param>
    public ExtensionViewDataModels(ObservableCollection<MainWindowExtenderInstance> Extensions)
    {
        // Every view gets the same Extensions collection and keeps only the entries for its own
        // location. None of them copies the list, so changes to the shared collection reach all
        // seven.
        Extract = new ExtensionViewDataModel(Extensions, MainWindowExtenderLocation.Extract);
        Analyze = new ExtensionViewDataModel(Extensions, MainWindowExtenderLocation.Analyze);
        Inject = new ExtensionViewDataModel(Extensions, MainWindowExtenderLocation.Inject);
        Delete = new ExtensionViewDataModel(Extensions, MainWindowExtenderLocation.Delete);
        Support = new ExtensionViewDataModel(Extensions, MainWindowExtenderLocation.Support);
        Utility = new ExtensionViewDataModel(Extensions, MainWindowExtenderLocation.Utility);
        Header = new ExtensionViewDataModel(Extensions, MainWindowExtenderLocation.Header);
        // Views lists the seven locations in the same order as the properties above, so Refresh
        // visits them in that order. A new location needs a property, a constructor line and an
        // entry here, or Refresh will skip it.
        Views = [Extract, Analyze, Inject, Delete, Support, Utility, Header];
    }

    /// <summary>
    ///     Refreshes all extension views.
    /// </summary>
    public void Refresh()
    {
        // Refresh only forwards to each view. With an empty Extensions collection the seven views
        // still exist and are each refreshed.
        foreach (var View in Views) View.Refresh();
    }
}
