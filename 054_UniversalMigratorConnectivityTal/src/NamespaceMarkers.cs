// Namespaces that files import with a using of their own but take nothing from; each marker only
// makes its namespace exist.
namespace System.DisplayExtended
{
	internal static class NamespaceMarker
	{
	}
}

namespace System.Net.Http.Extensions
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Data.Json
{
	internal static class NamespaceMarker
	{
	}
}
