// Namespaces that the files import with a using of their own but take nothing from; each marker
// only makes its namespace exist.

namespace UniversalMigrator.IO
{
	internal static class NamespaceMarker
	{
	}
}
