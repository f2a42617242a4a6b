// Stand-in for the hidden text table d.eb, which the custom field schemas and the record readers of
// this part read their column names from: the original table is not in this repository, so every
// accessor returns string.Empty.
// It stands in this part's namespace, as the agents name UniversalMigrator.Data by the alias d.
namespace UniversalMigrator.Extract.TimeMatters.Legacy;

internal static class d
{
	internal static class eb
	{
		internal static string axb() => string.Empty;
		internal static string bjq() => string.Empty;
		internal static string bjr() => string.Empty;
		internal static string brf() => string.Empty;
		internal static string brg() => string.Empty;
		internal static string brh() => string.Empty;
		internal static string bri() => string.Empty;
		internal static string brj() => string.Empty;
		internal static string brk() => string.Empty;
		internal static string brl() => string.Empty;
		internal static string brm() => string.Empty;
		internal static string brn() => string.Empty;
		internal static string bro() => string.Empty;
		internal static string brp() => string.Empty;
		internal static string brq() => string.Empty;
		internal static string brr() => string.Empty;
		internal static string brs() => string.Empty;
		internal static string brt() => string.Empty;
		internal static string bru() => string.Empty;
		internal static string brv() => string.Empty;
		internal static string brw() => string.Empty;
		internal static string brx() => string.Empty;
		internal static string bsc() => string.Empty;
		internal static string bsd() => string.Empty;
	}
}
