// Namespaces that the files import with a using of their own but take nothing from; each marker
// only makes its namespace exist.

namespace UniversalMigrator.Agents.Application
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.Sharepoint.Playwright
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.Sharepoint.Scopes
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.SharepointToTopicCenter
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.UserInterface
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Web
{
	internal static class NamespaceMarker
	{
	}
}
