// Namespaces that the files import with a using of their own but take nothing from; each marker
// only makes its namespace exist.

namespace UniversalMigrator.Connectivity.JSON
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.JSON.Schema
{
	internal static class NamespaceMarker
	{
	}
}
