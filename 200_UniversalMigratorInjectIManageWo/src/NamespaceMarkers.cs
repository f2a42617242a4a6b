// Namespaces that the files import with a using of their own but take nothing from; each marker
// only makes its namespace exist.

namespace Inject.IManageWorkCore.Interfaces
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Agents.IManageWork
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Common.IManageWork.Extensions
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Common.IManageWork.Models
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Connectivity.IManageWork.Extensions
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.External.IManageWork
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Materializers
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Storage.Tracking
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Data.Models
{
	internal static class NamespaceMarker
	{
	}
}
