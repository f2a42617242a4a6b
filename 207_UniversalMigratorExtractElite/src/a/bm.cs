// Stand-in for the hidden text table a.bm (column names and query texts of the Elite ledger
// readers): the original table is not in this repository, so every accessor returns string.Empty.
namespace a;

/// <summary>
/// Every accessor takes no argument and returns string.Empty. Any two calls give equal text,
/// whichever accessor is used, and no name carries content of its own.
/// </summary>
internal static class bm
{
	internal static string aaa() => string.Empty;

	internal static string aab() => string.Empty;

	internal static string aac() => string.Empty;

	internal static string aad() => string.Empty;

	internal static string aae() => string.Empty;

	internal static string aaf() => string.Empty;

	internal static string aag() => string.Empty;

	internal static string aah() => string.Empty;

	internal static string aai() => string.Empty;

	internal static string aaj() => string.Empty;

	internal static string aak() => string.Empty;

	internal static string aal() => string.Empty;

	internal static string aam() => string.Empty;

	internal static string aan() => string.Empty;

	internal static string aao() => string.Empty;

	/// <summary>
	/// These accessors return the same empty text as the aaa to aao run above.
	/// </summary>
	internal static string ul() => string.Empty;

	internal static string um() => string.Empty;

	internal static string xv() => string.Empty;

	internal static string yn() => string.Empty;

	internal static string ys() => string.Empty;

	internal static string zg() => string.Empty;

	internal static string zl() => string.Empty;

	internal static string zp() => string.Empty;

	internal static string zq() => string.Empty;

	internal static string zr() => string.Empty;

	internal static string zs() => string.Empty;

	internal static string zt() => string.Empty;

	internal static string zu() => string.Empty;

	internal static string zv() => string.Empty;

	internal static string zw() => string.Empty;

	internal static string zx() => string.Empty;

	internal static string zy() => string.Empty;

	/// <summary>
	/// The order of declaration has no effect on callers, because each accessor is independent and
	/// stateless.
	/// </summary>
	internal static string zz() => string.Empty;
}
