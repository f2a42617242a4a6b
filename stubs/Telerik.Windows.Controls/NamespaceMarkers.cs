// Stands in for Telerik UI for WPF (not served): parts import the namespaces Telerik.Windows.Data and
// Telerik.Windows.Controls.DragDrop but use nothing in them; these markers keep those usings valid.
namespace Telerik.Windows.Data
{
    internal static class NamespaceMarker
    {
    }
}

namespace Telerik.Windows.Controls.DragDrop
{
    internal static class NamespaceMarker
    {
    }
}
