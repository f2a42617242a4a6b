// Namespaces that the files import with a using of their own but take nothing from; each marker
// only makes its name exist.

namespace UniversalMigrator.Common.Abstractions
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Common.Dimensions
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Common.Json
{
	internal static class NamespaceMarker
	{
	}
}
