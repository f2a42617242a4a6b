// Namespaces that the files import with a using of their own but take nothing from; each marker
// only makes its namespace exist.

namespace UniversalMigrator.Common.FenviRex.Endpoints
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Common.FenviRex.Interfaces
{
	internal static class NamespaceMarker
	{
	}
}
