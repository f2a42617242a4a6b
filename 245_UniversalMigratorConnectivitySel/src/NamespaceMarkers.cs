// Namespaces that the files import with a using of their own but take nothing from; each marker
// only makes its namespace exist.

namespace Universal.Common
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.SalesForceBase.Interfaces
{
	internal static class NamespaceMarker
	{
	}
}
