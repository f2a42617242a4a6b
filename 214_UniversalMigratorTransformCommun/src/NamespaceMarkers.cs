// Namespaces that files of this part import with a using of their own but take nothing from; each
// marker only makes its namespace exist.
namespace UniversalMigrator.Helpers
{
	internal static class NamespaceMarker
	{
	}
}

namespace Framework.Parser.CSharp3
{
	internal static class NamespaceMarker
	{
	}
}
