// Namespaces that files import with a using of their own but take nothing from; each marker only
// makes its namespace exist.
namespace CYNOVIA.Clio.API.V8
{
    internal static class NamespaceMarker
    {
    }
}

namespace CYNOVIA.Clio.Entities.Interfaces
{
    internal static class NamespaceMarker
    {
    }
}

namespace CYNOVIA.Clio.Entities.Json.Extensions
{
    internal static class NamespaceMarker
    {
    }
}
