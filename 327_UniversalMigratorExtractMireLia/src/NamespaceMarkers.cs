// Namespaces that the files import with a using of their own but take nothing from; each marker
// only makes its namespace exist.

namespace UniversalMigrator.Storage.FireBird
{
	internal static class NamespaceMarker
	{
	}
}

