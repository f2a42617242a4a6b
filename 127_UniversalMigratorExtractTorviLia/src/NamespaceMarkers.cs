// Namespaces that files of this part import with a using of their own but take nothing from; each
// marker only makes its namespace exist.
namespace UniversalMigrator.Args
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Extract.TorviLia.Args
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Extract.TorviLia.Agents.Base
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Extract.TorviLia.Extensions
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Agents.Extensions
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Storage.Legacy.LegacyExtensions
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Storage.Legacy.Converters
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Storage.Logging
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Storage.Migration
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Storage.Migration.Storage
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Extract.TorviLia.LegacyExtensions
{
	internal static class NamespaceMarker
	{
	}
}
