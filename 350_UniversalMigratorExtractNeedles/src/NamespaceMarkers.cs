// Namespaces that the files import with a using of their own but take nothing from; each marker
// only makes its namespace exist.

namespace UniversalMigrator.Enums
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Storage.Primitives
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Extract.Needles.Agents.Contracts
{
	internal static class NamespaceMarker
	{
	}
}
