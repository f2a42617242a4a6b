// Stand-in for the hidden text table a.q: the original table is not in this repository, so every
// accessor returns string.Empty.
namespace a;

internal static class q
{
	internal static string me() => string.Empty;
	internal static string mf() => string.Empty;
	internal static string mg() => string.Empty;
	internal static string mh() => string.Empty;
	internal static string mi() => string.Empty;
	internal static string tg() => string.Empty;
}
