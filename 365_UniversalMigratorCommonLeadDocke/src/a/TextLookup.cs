// Stand-in for the hidden text table TextTables.TextLookup: the original table is not in this
// repository, so every accessor returns string.Empty.
namespace TextTables;

internal static class TextLookup
{
	internal static string dr() => string.Empty;
}
