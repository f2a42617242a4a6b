// Namespaces that the files import with a using of their own but take nothing from; each marker
// only makes its namespace exist.

namespace UniversalMigrator.Data
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Data.Tables
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Json
{
	internal static class NamespaceMarker
	{
	}
}
