// Namespaces that the files import with a using of their own but take nothing from; each marker
// only makes its namespace exist, and the resource class its alias names.

namespace UniversalMigrator.Primitives
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Communications
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Materializer
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Resources
{
	internal static class UniversalMigratorResources
	{
	}
}
