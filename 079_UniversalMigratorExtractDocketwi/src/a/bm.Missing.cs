// Stand-in for accessors of the hidden text table a.bm that its byte block does not hold: their
// text is not in this repository, so each returns string.Empty.
namespace a;

internal partial class bm
{
	public static string awr() => string.Empty;

	public static string axt() => string.Empty;

	public static string ayy() => string.Empty;

	public static string ayz() => string.Empty;

	public static string aza() => string.Empty;

	public static string azb() => string.Empty;

	public static string azc() => string.Empty;

	public static string azd() => string.Empty;

	public static string aze() => string.Empty;

	public static string azl() => string.Empty;

	public static string azn() => string.Empty;

	public static string azo() => string.Empty;

	public static string azp() => string.Empty;

	public static string azq() => string.Empty;

	public static string azr() => string.Empty;
}
