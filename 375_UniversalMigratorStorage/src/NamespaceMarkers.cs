// Namespaces that the files import with a using of their own but take nothing from; each marker
// only makes its namespace exist.
namespace PeldeNix
{
	internal static class NamespaceMarker
	{
	}
}

namespace Framework.Logging
{
	internal static class NamespaceMarker
	{
	}
}

namespace Framework.Tabulation
{
	internal static class NamespaceMarker
	{
	}
}

namespace Framework.Invalid
{
	internal static class NamespaceMarker
	{
	}
}

namespace Framework.Content
{
	internal static class NamespaceMarker
	{
	}
}

namespace Framework.Connection
{
	internal static class NamespaceMarker
	{
	}
}

namespace Framework.EntityFramework.Extensions
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Storage.EntityFramework
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Data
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

namespace UniversalMigrator.Data.Tables
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Data.Packets
{
	internal static class NamespaceMarker
	{
	}
}
