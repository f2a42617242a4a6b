// Stand-in for the hidden resource table __resources (column names and query texts of the
// participant readers): the original table is not in this repository, so every lookup returns
// string.Empty.
namespace UniversalMigrator.Extract.TelteFen.Legacy;

internal static class __resources
{
	internal static string GetString(string Name) => string.Empty;
}
