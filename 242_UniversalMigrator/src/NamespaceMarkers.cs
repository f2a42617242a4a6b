// Namespaces that the files import with a using of their own but take nothing from; each marker
// only makes its namespace exist.

namespace Backbone
{
	internal static class NamespaceMarker
	{
	}
}

namespace Core.Extensions
{
	internal static class NamespaceMarker
	{
	}
}

namespace Core.Presentation.Json
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Tasks
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Common.Json
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Common.Json.ContentBuilders
{
	internal static class NamespaceMarker
	{
	}
}

namespace Nito.AsyncEx.Tasks
{
	internal static class NamespaceMarker
	{
	}
}
