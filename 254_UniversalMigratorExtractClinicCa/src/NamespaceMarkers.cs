// Namespaces that files of this part import with a using of their own but take nothing from; each
// marker only makes its namespace exist.
namespace UniversalMigrator.Extract.ClinicCases.Legacy.JsonRelationships
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Agents.Metadata
{
	internal static class NamespaceMarker
	{
	}
}
