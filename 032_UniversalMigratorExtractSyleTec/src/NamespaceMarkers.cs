// Namespaces that files of this part import with a using of their own but take nothing from; each
// marker only makes its namespace exist.
namespace UniversalMigrator.Extract.SyleTec.RelationalModel
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Extract.Legacy
{
	internal static class NamespaceMarker
	{
	}
}
