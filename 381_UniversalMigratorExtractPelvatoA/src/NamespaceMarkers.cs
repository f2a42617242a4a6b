// Namespaces that the files import with a using of their own but take nothing from; each marker
// only makes its namespace exist.

namespace UniversalMigrator.Lookups
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Storage.Entities
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Registries
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Configurations
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Extract.Pelvato.Annotations
{
	internal static class NamespaceMarker
	{
	}
}

namespace System.Storage
{
	internal static class NamespaceMarker
	{
	}
}

namespace System.Storage.Extensions
{
	internal static class NamespaceMarker
	{
	}
}
