// Namespaces that files of this part import with a using of their own but take nothing from; each
// marker only makes its namespace exist.
namespace CYNOVIA.Clio.Api.v4
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Common.IxroNo.Agents
{
	internal static class NamespaceMarker
	{
	}
}
