// Stands in for Telerik UI for WPF (not served): parts import the namespace
// Telerik.Windows.Controls.Navigation but use nothing in it; this marker keeps those usings valid.
namespace Telerik.Windows.Controls.Navigation;

internal static class NamespaceMarker
{
}
