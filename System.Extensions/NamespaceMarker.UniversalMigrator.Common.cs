// A namespace that files import with a using of their own but take nothing from; the marker only
// makes it exist.
namespace UniversalMigrator.Common;

internal static class NamespaceMarker
{
}
