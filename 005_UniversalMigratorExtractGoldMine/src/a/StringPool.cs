// Stand-in for the hidden text table StringPool (the default texts of the GoldMine agents): the original
// table is not in this repository, so every accessor returns string.Empty.
namespace UniversalMigrator.Extract.GoldMine;

internal static class StringPool
{
	internal static string Default() => string.Empty;
}
