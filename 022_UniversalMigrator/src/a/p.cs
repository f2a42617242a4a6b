// Stand-in for the hidden text table a.p: the original table is not in this repository, so every
// accessor returns string.Empty.
namespace a;

internal static class p
{
	internal static string hu() => string.Empty;
	internal static string hv() => string.Empty;
	internal static string hw() => string.Empty;
	internal static string hx() => string.Empty;
	internal static string hy() => string.Empty;
	internal static string ki() => string.Empty;
	internal static string kj() => string.Empty;
	internal static string kk() => string.Empty;
	internal static string kf() => string.Empty;
	internal static string kg() => string.Empty;
	internal static string kh() => string.Empty;
	internal static string mv() => string.Empty;
	internal static string mw() => string.Empty;
	internal static string mx() => string.Empty;
}
