// Namespaces that files import with a using of their own but take nothing from; each marker only
// makes its namespace exist.
namespace Reusable
{
	internal static class NamespaceMarker
	{
	}
}

namespace Reusable.Extensions
{
	internal static class NamespaceMarker
	{
	}
}

namespace Reusable.OneOf
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Adapters
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Common.InjectorAgents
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
