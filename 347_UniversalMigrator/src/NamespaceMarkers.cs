// Namespaces that the files import with a using of their own but take nothing from; each marker
// only makes its namespace exist.

namespace UniversalMigrator.Context
{
	internal static class NamespaceMarker
	{
	}
}

namespace System.Data.Relational
{
	internal static class NamespaceMarker
	{
	}
}

namespace EvleNix.Data
{
	internal static class NamespaceMarker
	{
	}
}
