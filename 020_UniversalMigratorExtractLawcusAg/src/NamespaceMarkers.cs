// Namespaces that files of this part import with a using of their own (some under an alias) but
// take nothing from; each marker only makes its namespace exist.
namespace Praxis.Core.Reporting.Generic
{
	internal static class NamespaceMarker
	{
	}
}

namespace Praxis.Core.Logic
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Extract.Lawcus.Models
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Data.Tables.Tag
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Data.Tables.Task
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Data.Tables.Matter
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Data.Tables.User
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Data.Tables.Contact
{
	internal static class NamespaceMarker
	{
	}
}
