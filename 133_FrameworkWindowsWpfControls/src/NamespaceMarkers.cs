// Namespaces that files import with a using of their own but take nothing from; each marker only
// makes its namespace exist.
namespace Framework.Windows.Wpf.Controls.Database.Properties
{
    internal static class NamespaceMarker
    {
    }
}
