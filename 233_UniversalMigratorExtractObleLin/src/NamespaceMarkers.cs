// Namespaces that files of this part import with a using of their own but take nothing from; each
// marker only makes its namespace exist.
namespace UniversalMigrator.Check
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Utilities
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Storage.Editor
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Models
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Agents.All
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Agents.Flags
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Core
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Extract.ObleLin.Data
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Extract.ObleLin.Extensions
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Extract.ObleLin.Queries
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Extract.ObleLin.Queries.Concierge
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Extract.ObleLin.Queries.System
{
	internal static class NamespaceMarker
	{
	}
}

namespace Essentials
{
	internal static class NamespaceMarker
	{
	}
}

namespace Essentials.Results
{
	internal static class NamespaceMarker
	{
	}
}

namespace Common.Essentials.Results
{
	internal static class NamespaceMarker
	{
	}
}

// Types that files of this part import with a using static of their own but take nothing from; each
// marker only makes its type exist.
namespace UniversalMigrator.Extract.ObleLin.Agents
{
	internal static class CacheEntries
	{
	}
}

namespace TD.Generic.Framework
{
	internal static class Ap
	{
	}
}
