// Namespaces that the files import with a using of their own but take nothing from; each marker
// only makes its namespace exist.

namespace HtmlAgilityPack.Extensions
{
	internal static class NamespaceMarker
	{
	}
}

namespace Framework.Drawing
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Extract.Valravik.Agents.Queries
{
	internal static class NamespaceMarker
	{
	}
}
