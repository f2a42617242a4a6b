// Namespaces that the files import with a using of their own but take nothing from; each marker
// only makes its namespace exist.

namespace UniversalMigrator.Engine.Attributes
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Engine.Options
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Extraction
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Logging
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Common.Graph.Framework
{
	internal static class NamespaceMarker
	{
	}
}
