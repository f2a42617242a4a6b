// Namespaces that the files import with a using of their own but take nothing from; each marker
// only makes its namespace exist.

namespace UniversalMigrator.Storage.Extensions
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Utility
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Extract.Legacy
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Extract.Tabs3Billing.ComplexDataProcessors
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Extract.Tabs3Billing.Enumerations
{
	internal static class NamespaceMarker
	{
	}
}
