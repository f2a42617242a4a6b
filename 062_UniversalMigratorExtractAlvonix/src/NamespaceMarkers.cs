// Namespaces that the files import with a using of their own but take nothing from; each marker
// only makes its name exist.

namespace UniversalMigrator.Storage.Table
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Storage.Utilities
{
	internal static class NamespaceMarker
	{
	}
}

namespace Framework.Structure
{
	internal static class NamespaceMarker
	{
	}
}

namespace ShortFx
{
	internal static class NamespaceMarker
	{
	}
}
