// Namespaces that the files import with a using of their own but take nothing from; each marker
// only makes its namespace exist.

namespace UniversalMigrator.Extract.Worldox.Agents.Cache.CustomRecords
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Content.Format
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Execution
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Expressions
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Directives
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.ReportingBuilder.Reporting
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.ReportingBuilder.Insights
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.ReportingBuilder.Logging
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Localisation
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Parsers
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Common.Extensions
{
	internal static class NamespaceMarker
	{
	}
}
