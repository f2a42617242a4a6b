// Stand-in for the accessors of the hidden text table a.dm that the custom screen agent reads:
// the original table is not in this repository, so each returns string.Empty.
namespace a;

internal static class dm
{
	public static string awi() => string.Empty;

	public static string bzw() => string.Empty;

	public static string bzx() => string.Empty;

	public static string bzy() => string.Empty;
}
