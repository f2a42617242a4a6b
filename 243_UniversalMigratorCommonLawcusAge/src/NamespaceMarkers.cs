// Namespaces that files of this part import with a using of their own but take nothing from; each
// marker only makes its namespace exist.
namespace UniversalMigrator.Connectivity.Lawcus.Endpoints
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.Lawcus.Providers
{
	internal static class NamespaceMarker
	{
	}
}
