// Namespaces that the files import with a using of their own but take nothing from; each marker
// only makes its namespace exist.

namespace UniversalMigrator.Common.VFairs.Caching.Queries
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Common.VFairs.Caching.Resources
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Data.Options.VFairs
{
	internal static class NamespaceMarker
	{
	}
}
