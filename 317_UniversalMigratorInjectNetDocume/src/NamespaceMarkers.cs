// Namespaces that files of this part import with a using of their own but take nothing from; each
// marker only makes its namespace exist.
namespace UniversalMigrator.Inject.NetDocuments.Options
{
	internal static class NamespaceMarker
	{
	}
}
