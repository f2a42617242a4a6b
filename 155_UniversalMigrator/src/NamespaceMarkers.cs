// Namespaces that files import with a using of their own but take nothing from; each marker only
// makes its namespace exist.
namespace UniversalMigrator.Data.Json
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.Json.RocketMatter.TaskEntries
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.Json.RocketMatter.TaskEntries.SearchRequests
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.Json.RocketMatter.TrustAccounts.SearchRequests
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.Json.RocketMatter.Users.SearchRequests
{
	internal static class NamespaceMarker
	{
	}
}
