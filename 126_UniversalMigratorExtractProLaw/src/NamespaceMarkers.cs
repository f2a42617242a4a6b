// Namespaces that the files import with a using of their own but take nothing from; each marker
// only makes its namespace exist.

namespace UniversalMigrator.Packets
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.DynamicTables
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Agents.Scopes
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Agents.Attributes
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Common.Mapping
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Common.Helpers
{
	internal static class NamespaceMarker
	{
	}
}
