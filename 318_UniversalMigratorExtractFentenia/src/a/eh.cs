// Stand-in for the hidden text table a.eh (texts of the Fentenia records): the original table is not in
// this repository, so every accessor returns string.Empty.
namespace a;

internal static class eh
{
	internal static string atr() => string.Empty;
	internal static string auj() => string.Empty;
	internal static string avd() => string.Empty;
	internal static string ave() => string.Empty;
	internal static string axk() => string.Empty;
	internal static string axx() => string.Empty;
	internal static string ayj() => string.Empty;
	internal static string baz() => string.Empty;
	internal static string bbc() => string.Empty;
	internal static string bbd() => string.Empty;
	internal static string bcf() => string.Empty;
	internal static string bcg() => string.Empty;
	internal static string bch() => string.Empty;
	internal static string bci() => string.Empty;
	internal static string bcj() => string.Empty;
	internal static string bck() => string.Empty;
	internal static string bcl() => string.Empty;
	internal static string bcm() => string.Empty;
	internal static string bcn() => string.Empty;
	internal static string bcy() => string.Empty;
	internal static string bcz() => string.Empty;
	internal static string bdc() => string.Empty;
}
