// A namespace that the files import with a using of their own but take nothing from; the marker
// only makes it exist.

namespace UniversalMigrator.Common.Templates
{
	internal static class NamespaceMarker
	{
	}
}
