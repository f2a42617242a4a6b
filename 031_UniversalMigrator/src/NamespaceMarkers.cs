// A namespace that a file imports with a using of its own but takes nothing from; the marker only
// makes it exist.
namespace EvleNix.Data.DotFileExchange.Json;

internal static class NamespaceMarker
{
}
