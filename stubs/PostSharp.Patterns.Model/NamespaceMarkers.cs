// Stands in for PostSharp Patterns (not served): parts import the namespaces
// PostSharp.Patterns.Collections, .Common, .Contracts, .Diagnostics and .Threading but use no type
// from them; these markers keep those usings valid.
namespace PostSharp.Patterns.Collections
{
    internal static class NamespaceMarker
    {
    }
}

namespace PostSharp.Patterns.Common
{
    internal static class NamespaceMarker
    {
    }
}

namespace PostSharp.Patterns.Contracts
{
    internal static class NamespaceMarker
    {
    }
}

namespace PostSharp.Patterns.Diagnostics
{
    internal static class NamespaceMarker
    {
    }
}

namespace PostSharp.Patterns.Threading
{
    internal static class NamespaceMarker
    {
    }
}
