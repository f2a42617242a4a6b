// Namespaces that files import with a using of their own but take nothing from; each marker only
// makes its namespace exist.
namespace System.Extensions
{
    internal static class NamespaceMarker
    {
    }
}

namespace System.DataExtensions
{
    internal static class NamespaceMarker
    {
    }
}

namespace System.CollectionExtensions
{
    internal static class NamespaceMarker
    {
    }
}

namespace System.Data.Json
{
    internal static class NamespaceMarker
    {
    }
}

namespace System.Text.Json.Extensions
{
    internal static class NamespaceMarker
    {
    }
}

namespace System.Text.Extensions
{
    internal static class NamespaceMarker
    {
    }
}

namespace UniversalMigrator.Extensions
{
    internal static class NamespaceMarker
    {
    }
}

namespace UniversalMigrator.Connectivity.Extensions
{
    internal static class NamespaceMarker
    {
    }
}
