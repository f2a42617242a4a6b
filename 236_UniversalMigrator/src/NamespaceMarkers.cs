// Namespaces that the files import with a using of their own but take nothing from; each marker
// only makes its namespace exist.
namespace System.Data.Text
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Data
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.CosmoLex.Serialization
{
	internal static class NamespaceMarker
	{
	}
}
