// Namespaces that files import with a using of their own but take nothing from; each marker only
// makes its namespace exist.
namespace CYNOVIA.FenviRex.Utilities
{
	internal static class NamespaceMarker
	{
	}
}

namespace CYNOVIA.FenviRex.Anything
{
	internal static class NamespaceMarker
	{
	}
}
