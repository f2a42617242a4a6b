// Stand-in for the hidden text table a.bo (column names and query texts of the case database
// readers): the original table is not in this repository, so every accessor returns string.Empty.
namespace a;

/// <summary>
/// Holds only static, parameterless accessors with no fields or other state. Each call has no side
/// effects, so callers can call them in any order and as often as they need.
/// </summary>
internal static class bo
{
	/// <summary>
	/// Every accessor below has this expression-bodied form with no input, so its result is the
	/// same on every call.
	/// </summary>
	internal static string abx() => string.Empty;

	internal static string aby() => string.Empty;

	internal static string adf() => string.Empty;

	internal static string adm() => string.Empty;

	internal static string adp() => string.Empty;

	internal static string adq() => string.Empty;

	internal static string adu() => string.Empty;

	internal static string aiu() => string.Empty;

	internal static string aiv() => string.Empty;

	internal static string aiw() => string.Empty;

	internal static string aix() => string.Empty;

	internal static string aiy() => string.Empty;

	internal static string aiz() => string.Empty;

	internal static string aja() => string.Empty;

	internal static string ajb() => string.Empty;

	internal static string ajc() => string.Empty;

	internal static string ajd() => string.Empty;

	internal static string aje() => string.Empty;

	internal static string ajf() => string.Empty;

	/// <summary>
	/// The accessors are kept in sorted order by name, from abx to aog. A new accessor goes in its
	/// place by name.
	/// </summary>
	internal static string ajg() => string.Empty;

	internal static string ajh() => string.Empty;

	internal static string aji() => string.Empty;

	internal static string ajj() => string.Empty;

	internal static string ajk() => string.Empty;

	internal static string ajl() => string.Empty;

	internal static string ajm() => string.Empty;

	internal static string ajn() => string.Empty;

	internal static string ajo() => string.Empty;

	internal static string ajp() => string.Empty;

	internal static string ajq() => string.Empty;

	internal static string ajr() => string.Empty;

	internal static string aks() => string.Empty;

	internal static string alb() => string.Empty;

	internal static string aob() => string.Empty;

	internal static string aoc() => string.Empty;

	internal static string aod() => string.Empty;

	internal static string aoe() => string.Empty;

	internal static string aof() => string.Empty;

	/// <summary>
	/// Has the same form as the rest, so nothing in the class depends on which accessor comes last.
	/// </summary>
	internal static string aog() => string.Empty;
}
