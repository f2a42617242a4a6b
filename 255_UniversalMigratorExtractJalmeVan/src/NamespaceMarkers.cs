// Namespaces that files of this part import with a using of their own but take nothing from; each
// marker only makes its namespace exist.
namespace UniversalMigrator.Packets
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Agents.Nullables
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Extract.JalmeVan.Queries
{
	internal static class NamespaceMarker
	{
	}
}

namespace SystemExtensions
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Memory
{
	internal static class NamespaceMarker
	{
	}
}
