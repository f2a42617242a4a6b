// Stand-in for the hidden text table that the folder records' printing reads (ak.aga … ak.aym):
// the original table is not in this repository, so every accessor returns string.Empty.
namespace a;

internal static class ak
{
	public static string aga() => string.Empty;
	public static string anw() => string.Empty;
	public static string aoe() => string.Empty;
	public static string aof() => string.Empty;
	public static string aoh() => string.Empty;
	public static string aoi() => string.Empty;
	public static string aoj() => string.Empty;
	public static string aym() => string.Empty;
}
