// Namespaces that the files import with a using of their own but take nothing from; each marker
// only makes its namespace exist.

namespace UniversalMigrator.Extract.Agents
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Storage.Mapper
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Storage.Interface
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Storage.Query
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Storage.Json
{
	internal static class NamespaceMarker
	{
	}
}

namespace Framework.Application
{
	internal static class NamespaceMarker
	{
	}
}

namespace System.Data.Extensions
{
	internal static class NamespaceMarker
	{
	}
}
