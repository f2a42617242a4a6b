// Namespaces that files of this part import with a using of their own but take nothing from; each
// marker only makes its namespace exist.
namespace CYNOVIA.Clio.Common
{
	internal static class NamespaceMarker
	{
	}
}

namespace CYNOVIA.Clio.Caching.ApiItems
{
	internal static class NamespaceMarker
	{
	}
}

namespace CYNOVIA.Clio.Entities.Storage.Ext
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Storage.Ext
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Common.Storage.Extensions
{
	internal static class NamespaceMarker
	{
	}
}

// A type that DocumentFileAgent imports with a using static of its own but takes nothing from; the
// marker only makes it exist.
namespace UniversalMigrator.Agents
{
	internal static class AgentDependeny
	{
	}
}
