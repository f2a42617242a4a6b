// Namespaces that the files import with a using of their own but take nothing from; each marker
// only makes its namespace exist.

namespace UniversalMigrator.Connectivity.CenterBase.Disk
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Common.Playwright
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Translators
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Updates.DevTools
{
	internal static class NamespaceMarker
	{
	}
}
