// Namespaces that the files import with a using of their own but take nothing from; each marker
// only makes its namespace exist.

namespace UniversalMigrator.Extract.LeadDocket.Caches
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Storage.Extensions
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Common.LeadDocket.Extensions
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Extract.Models
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Extract.IO
{
	internal static class NamespaceMarker
	{
	}
}
