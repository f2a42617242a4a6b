// Stands in for UriBuilder.Fluent (not served here): parts import the namespace UriBuilderFluent
// but call nothing in it (the extensions sit in namespace System); this keeps those usings valid.
namespace UriBuilderFluent;

internal static class NamespaceMarker
{
}
