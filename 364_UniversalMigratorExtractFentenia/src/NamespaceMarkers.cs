// Namespaces that the files import with a using of their own but take nothing from; each marker
// only makes its namespace exist.

namespace UniversalMigrator.Agents.Graph
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Data.Extract
{
	internal static class NamespaceMarker
	{
	}
}

namespace Functional
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Extract.FenteniaCloud.Data
{
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Extract.FenteniaCloud.Data.Tabular
{
	internal static class NamespaceMarker
	{
	}
}

namespace System
{
	internal static class IEnumerableExtensions
	{
	}
}
