// Namespaces that files of this part import with a using of their own but take nothing from; each
// marker only makes its namespace exist.
namespace CYNOVIA.Clio.Entities.Json.Requests
{
    internal static class NamespaceMarker
    {
    }
}

namespace CYNOVIA.Clio.Entities.Json.Responses
{
    internal static class NamespaceMarker
    {
    }
}

namespace CYNOVIA.Clio.Http.Responses
{
    internal static class NamespaceMarker
    {
    }
}

// A type that a file imports with a using static of its own but takes nothing from; the marker only
// makes it exist.
namespace System.Filters
{
    internal static class AssertionFilters
    {
        internal static class Validations
        {
        }
    }
}
