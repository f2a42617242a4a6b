// Namespaces that the files import with a using of their own but take nothing from; each marker
// only makes its namespace exist.

namespace UniversalMigrator.Logging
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

namespace UniversalMigrator.Storage.Attributes
{
	internal static class NamespaceMarker
	{
	}
}

namespace Framework.Connectivity.Caching
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.ClioGrow.Base
{
	internal static class NamespaceMarker
	{
	}
}
