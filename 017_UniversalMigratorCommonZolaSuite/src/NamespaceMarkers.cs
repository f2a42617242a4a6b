// Namespaces that files of this part import with a using of their own but take nothing from; each
// marker only makes its namespace exist.
namespace Framework.Connectivity
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Diagnostics
{
	internal static class NamespaceMarker
	{
	}
}
