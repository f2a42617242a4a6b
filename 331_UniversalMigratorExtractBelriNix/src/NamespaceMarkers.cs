// Namespaces that the files import with a using of their own but take nothing from; each marker
// only makes its namespace exist.

namespace UniversalMigrator.Extract.BelriNix.Legacy.Extensions
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Support
{
	internal static class NamespaceMarker
	{
	}
}
