// Namespaces that the files import with a using of their own but take nothing from; each marker
// only makes its namespace exist.

namespace UniversalMigrator.Storage.Common
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Processing
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Services
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Common.Abstractions
{
	internal static class NamespaceMarker
	{
	}
}

namespace Framework.Abstractions
{
	internal static class NamespaceMarker
	{
	}
}

namespace Framework.BuildingBlocks.DddCqrs
{
	internal static class NamespaceMarker
	{
	}
}
