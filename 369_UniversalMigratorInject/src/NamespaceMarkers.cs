// Namespaces that the files import with a using of their own but take nothing from; each marker
// only makes its namespace exist.

namespace UniversalMigrator.Converters
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Common.SimpleLaw.Interfaces
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.SimpleLaw.OpenApi
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Storage.SimpleLaw
{
	internal static class NamespaceMarker
	{
	}
}
