// Namespaces that the files import with a using of their own but take nothing from; each marker
// only makes its namespace exist.

namespace UniversalMigrator.Claims
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Context
{
	internal static class NamespaceMarker
	{
	}
}
