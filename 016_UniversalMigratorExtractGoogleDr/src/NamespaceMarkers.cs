// Namespaces that the files import with a using of their own but take nothing from; each marker
// only makes its namespace exist.

namespace Common.Data
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Serialization
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Storage.Logger.Items
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Storage.Storers
{
	internal static class NamespaceMarker
	{
	}
}
