// Namespaces that the files import with a using of their own but take nothing from; each marker
// only makes its namespace exist.

namespace General
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Common.Aspects
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Common.Exceptions
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Common.Extensions
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Common.Utilities
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Data.Core
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Data.Ids
{
	internal static class NamespaceMarker
	{
	}
}
