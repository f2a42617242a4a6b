// Namespaces that the files import with a using of their own but take nothing from; each marker
// only makes its namespace exist.

namespace HtmlAgilityPack.Extensions
{
	internal static class NamespaceMarker
	{
	}
}

namespace CsvHelper.Configuration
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
