// Namespaces that the files import with a using of their own but take nothing from; each marker
// only makes its namespace exist.

namespace UniversalMigrator.Extract.ValmeRa.Legacy.Order
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Storage.ValmeRa
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Persistability.Extensibility.Verticals
{
	internal static class NamespaceMarker
	{
	}
}
