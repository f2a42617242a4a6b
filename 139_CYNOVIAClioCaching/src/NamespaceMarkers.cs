// Namespaces that files import with a using of their own but take nothing from; each marker only
// makes its namespace exist.
namespace CYNOVIA.Clio.Caching.Configuration
{
    internal static class NamespaceMarker
    {
    }
}

namespace CYNOVIA.Clio.Caching.Operations.Configuration
{
    internal static class NamespaceMarker
    {
    }
}

namespace CYNOVIA.Clio.Entities.Mapping
{
    internal static class NamespaceMarker
    {
    }
}
