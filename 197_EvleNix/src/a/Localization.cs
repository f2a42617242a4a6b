// Stand-in for the hidden text table Localization.StringTable: the original table is not in this
// repository, so every accessor returns string.Empty.
namespace Localization;

internal static class StringTable
{
	internal static string GetString1() => string.Empty;

	internal static string GetString2() => string.Empty;
}
