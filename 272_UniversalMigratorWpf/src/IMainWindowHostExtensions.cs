/*
 * Builds a tab's header, content and resource controls by calling factory delegates, each given
 * the same context, then hands all three to the context's host.
 */
using System.Collections.Immutable;
using System.Windows.Controls;

namespace UniversalMigrator.Wpf;

public static class IMainWindowHostExtensions
{
  public static void AddTab(this MainWindowExtenderContext This, Func<MainWindowExtenderContext, Control> CreateHeader, Func<MainWindowExtenderContext, Control> CreateContent, params IEnumerable<Func<MainWindowExtenderContext, Control>?> CreateResources)
  {
    // Factories run in a fixed order: header, then content, then each resource in the order given.
    var header = CreateHeader(This);
    var content = CreateContent(This);
    var resources = new List<Control>();
    foreach (var createResource in CreateResources.EmptyIfNull().WhereIsNotNull())
    {
      var resource = createResource(This);
      resources.Add(resource);
    }

    This.Host.AddTab(header, content, resources);
  }
}
