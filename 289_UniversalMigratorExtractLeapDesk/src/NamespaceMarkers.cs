// Namespaces that the files import with a using of their own but take nothing from; each marker
// only makes its namespace exist.

namespace UniversalMigrator.Logging
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Sdf
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Reporting
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.DataExtraction
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Agents.Utility
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Agents.RecordTypes
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Agents.Modules
{
	internal static class NamespaceMarker
	{
	}
}

namespace Framework.IO.Json.Extensions
{
	internal static class NamespaceMarker
	{
	}
}

namespace CPillar.Extensions
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Extract.LeapDesktop.Queries
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Extract.LeapDesktop.Playwright
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Extract.LeapDesktop.Playwright.Formatting
{
	internal static class NamespaceMarker
	{
	}
}

// A type that two files import with a using static of their own but take nothing from.
internal static class Program
{
}
