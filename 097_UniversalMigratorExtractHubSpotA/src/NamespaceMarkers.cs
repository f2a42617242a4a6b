// Namespaces that the files import with a using of their own but take nothing from; each marker
// only makes its namespace exist.

namespace UniversalMigrator.Common.HubSpot.Models
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Common.HubSpot.Components
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.HubSpot.Rest
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Extensions.System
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
