// Stand-in for the hidden text table a.bo: the original table is not in this repository, so every
// accessor returns string.Empty.
namespace a;

internal static class bo
{
	internal static string amy() => string.Empty;

	internal static string bcu() => string.Empty;

	internal static string bcv() => string.Empty;

	internal static string bcw() => string.Empty;

	internal static string bcx() => string.Empty;

	internal static string bcy() => string.Empty;

	internal static string bda() => string.Empty;

	internal static string bki() => string.Empty;

	internal static string bkj() => string.Empty;

	internal static string bkk() => string.Empty;

	internal static string bkl() => string.Empty;
}
