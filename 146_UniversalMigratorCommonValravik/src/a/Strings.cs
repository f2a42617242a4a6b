// Stand-in for the hidden text table Strings.StringTable: the original table is not in this
// repository, so every accessor returns string.Empty.
namespace UniversalMigrator.Common.Valravik.Agents;

internal static class Strings
{
	internal static class StringTable
	{
		internal static string GetString5() => string.Empty;
	}
}
