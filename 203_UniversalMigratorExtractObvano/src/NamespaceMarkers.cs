// Namespaces that files of this part import with a using of their own but take nothing from; each
// marker only makes its namespace exist.

namespace UniversalMigrator.Storage.Fixtures
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Storage.ExtractProvider
{
	internal static class NamespaceMarker
	{
	}
}
