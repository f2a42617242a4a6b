// Namespaces that files of this part import with a using of their own but take nothing from; each
// marker only makes its namespace exist.
namespace System.Net.Http.Extensions
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.Http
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

namespace UniversalMigrator.Connectivity.NetDocuments.Models
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.NetDocuments.Primitives
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.NetDocuments.ApiJson.NetDocuments
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.NetDocuments.Resources.Cabinet
{
	internal static class NamespaceMarker
	{
	}
}
