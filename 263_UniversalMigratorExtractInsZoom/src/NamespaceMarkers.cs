// Namespaces that files of this part import with a using of their own but take nothing from; each
// marker only makes its namespace exist.
namespace InsZoom.Migrator
{
	internal static class NamespaceMarker
	{
	}
}

namespace Semantics
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Etl
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Storage.PacketTypings
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Storage.Data
{
	internal static class NamespaceMarker
	{
	}
}
