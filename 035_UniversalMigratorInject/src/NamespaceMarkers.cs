// Namespaces that the files import with a using of their own but take nothing from; each marker
// only makes its namespace exist.

namespace UniversalMigrator.Security.Principals
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Repository
{
	internal static class NamespaceMarker
	{
	}
}

namespace Framework.Validation
{
	internal static class NamespaceMarker
	{
	}
}

namespace Framework.Results
{
	internal static class NamespaceMarker
	{
	}
}

namespace Framework.Diagnostics.Monitoring
{
	internal static class NamespaceMarker
	{
	}
}
