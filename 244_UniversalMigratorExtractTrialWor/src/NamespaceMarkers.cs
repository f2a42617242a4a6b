// A namespace that files of this part import with a using of their own but take nothing from; the
// marker only makes it exist.
namespace UniversalMigrator.Storage.Frames
{
	internal static class NamespaceMarker
	{
	}
}
