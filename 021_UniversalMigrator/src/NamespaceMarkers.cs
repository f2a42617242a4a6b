// Namespaces that files import with a using of their own but take nothing from (no library of that
// name is in this repository or served); each marker only makes its namespace exist.
namespace Site.Mvc
{
    internal static class NamespaceMarker
    {
    }
}

namespace Site.Mvc.Diagnostics
{
    internal static class NamespaceMarker
    {
    }
}
