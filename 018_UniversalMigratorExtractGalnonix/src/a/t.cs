// Stand-in for the hidden text table a.t: the original table is not in this repository, so every
// accessor returns string.Empty.
namespace a;

internal static class t
{
	internal static string jc() => string.Empty;

	internal static string jd() => string.Empty;

	internal static string je() => string.Empty;

	internal static string jf() => string.Empty;

	internal static string jg() => string.Empty;

	internal static string jh() => string.Empty;

	internal static string ji() => string.Empty;

	internal static string jj() => string.Empty;
}
