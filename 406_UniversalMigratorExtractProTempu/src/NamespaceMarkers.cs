// Namespaces that the files import with a using of their own but take nothing from; each marker
// only makes its namespace exist.

namespace EnsureThat
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Providers.QueryDescription.Expressions
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Resources
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Metadata
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Protocol
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Storage.Legacy.Parsers
{
	internal static class NamespaceMarker
	{
	}
}
