// Namespaces that the files import with a using of their own but take nothing from; each marker
// only makes its namespace exist.

namespace Framework.Settings
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Extract.TimeMatters.Extensions
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Extract.TimeMatters.Legacy.Entities
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Extract.TimeMatters.Legacy.Readers
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Storage.Legacy.Refinements
{
	internal static class NamespaceMarker
	{
	}
}
