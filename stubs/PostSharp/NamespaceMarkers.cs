// Stands in for PostSharp (not served): parts import the namespaces PostSharp.Aspects,
// PostSharp.Constraints, PostSharp.Extensibility and PostSharp.Serialization but use no type from
// them; these markers keep those usings valid.
namespace PostSharp.Aspects
{
    internal static class NamespaceMarker
    {
    }
}

namespace PostSharp.Constraints
{
    internal static class NamespaceMarker
    {
    }
}

namespace PostSharp.Extensibility
{
    internal static class NamespaceMarker
    {
    }
}

namespace PostSharp.Serialization
{
    internal static class NamespaceMarker
    {
    }
}
