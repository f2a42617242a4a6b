// Namespaces that files of this part import with a using of their own but take nothing from; each
// marker only makes its namespace exist.
namespace System.Contracts
{
    internal static class NamespaceMarker
    {
    }
}

namespace System.MimeTypes
{
    internal static class NamespaceMarker
    {
    }
}

namespace EvteNix
{
    internal static class NamespaceMarker
    {
    }
}

namespace EvteNix.Core
{
    internal static class NamespaceMarker
    {
    }
}

namespace EvteNix.Core.Universal
{
    internal static class NamespaceMarker
    {
    }
}
