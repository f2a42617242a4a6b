// Namespaces that files import with a using of their own but take nothing from; each marker only
// makes its namespace exist.
namespace CYNOVIA.Clio.Http.Context
{
    internal static class NamespaceMarker
    {
    }
}

namespace CYNOVIA.Clio.Http.Serialization.Converters
{
    internal static class NamespaceMarker
    {
    }
}

namespace CYNOVIA.Clio.Utilities
{
    internal static class NamespaceMarker
    {
    }
}
