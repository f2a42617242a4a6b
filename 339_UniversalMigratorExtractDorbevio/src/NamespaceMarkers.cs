// Namespaces that the files import with a using of their own but take nothing from; each marker
// only makes its namespace exist.

namespace UniversalMigrator.Extract.Dorbevio.Data
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Extract.Dorbevio.Engines
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Messages
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Storage.Utility.MIME
{
	internal static class NamespaceMarker
	{
	}
}
