// Stand-in for the hidden text table a.v: the original table is not in this repository, so every
// accessor returns string.Empty.
namespace a;

internal static class v
{
	internal static string je() => string.Empty;
	internal static string jf() => string.Empty;
	internal static string jg() => string.Empty;
	internal static string jh() => string.Empty;
	internal static string ji() => string.Empty;
}
