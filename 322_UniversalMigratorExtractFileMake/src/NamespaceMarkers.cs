// A namespace that a file imports with a using of its own but takes nothing from; the marker only
// makes the namespace exist.

namespace UniversalMigrator.Engine.Agents
{
	internal static class NamespaceMarker
	{
	}
}
