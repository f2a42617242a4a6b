// Namespaces that the files import with a using of their own but take nothing from; each marker
// only makes its namespace exist.

namespace UniversalMigrator._Standard.Extract.Folder
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Extract.Folder.Extensions
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Storage.Domain
{
	internal static class NamespaceMarker
	{
	}
}
