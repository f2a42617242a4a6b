// Stand-in for the hidden text table a.ar: the original table is not in this repository, so every
// accessor returns string.Empty.
namespace a;

internal static class ar
{
	internal static string abr() => string.Empty;
	internal static string abs() => string.Empty;
	internal static string abt() => string.Empty;
	internal static string abu() => string.Empty;
	internal static string abv() => string.Empty;
	internal static string abw() => string.Empty;
	internal static string abx() => string.Empty;
	internal static string pb() => string.Empty;
	internal static string qy() => string.Empty;
	internal static string qz() => string.Empty;
	internal static string ra() => string.Empty;
	internal static string rb() => string.Empty;
	internal static string rg() => string.Empty;
}
