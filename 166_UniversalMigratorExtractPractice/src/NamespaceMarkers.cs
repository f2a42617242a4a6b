// Namespaces that the files import with a using of their own but take nothing from; each marker
// only makes its namespace exist.

namespace UniversalMigrator.Storage.Json
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Storage.Json.Extensions
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Engine.Converters
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Agents.Am.Extensions
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Agents.Am.Json.Extensions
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

namespace UniversalMigrator.Calculators
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Storage.DbTableSegments
{
	internal static class NamespaceMarker
	{
	}
}
