// Stand-in for a hidden string table: the original table is not in this repository, so its
// accessors return string.Empty.
namespace UniversalMigrator.Common.Untilitties;

internal static class UniversalFS
{
	internal static class aa
	{
		internal static string kj() => string.Empty;
	}
}
