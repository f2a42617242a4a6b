// Namespaces that the files import with a using of their own but take nothing from; each marker
// only makes its namespace exist.

namespace Framework.Results
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Storage.Queries
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Storage.FireBird
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Extract.MireLia.Lookups
{
	internal static class NamespaceMarker
	{
	}
}
