// Namespaces that the files import with a using of their own but take nothing from; each marker
// only makes its namespace exist.

namespace System.Containers
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Data.Legacy
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Storage.Extensions
{
	internal static class NamespaceMarker
	{
	}
}
