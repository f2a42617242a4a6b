// Stand-in for the hidden text table a.cf (column names, queries and display texts of the
// JalmeVan reader): the original table is not in this repository, so every accessor returns
// string.Empty.
namespace a;

/// <summary>
/// Holds no fields or state, only parameterless static methods, so repeated calls of one method
/// return equal strings and calls may come in any order.
/// </summary>
internal static class cf
{
	/// <summary>
	/// Methods rather than constants, so their results can't be used as attribute arguments, case
	/// labels or const initializers.
	/// </summary>
	internal static string agq() => string.Empty;

	internal static string agr() => string.Empty;

	internal static string ags() => string.Empty;

	internal static string aha() => string.Empty;

	internal static string ake() => string.Empty;

	internal static string alx() => string.Empty;

	internal static string aqd() => string.Empty;

	internal static string aqe() => string.Empty;

	internal static string atm() => string.Empty;

	internal static string aup() => string.Empty;

	internal static string axc() => string.Empty;

	/// <summary>
	/// Each accessor has its own name but the same body, so callers can't tell them apart by what
	/// they return.
	/// </summary>
	internal static string azi() => string.Empty;

	internal static string azj() => string.Empty;

	internal static string azk() => string.Empty;

	internal static string azl() => string.Empty;

	internal static string azm() => string.Empty;

	internal static string azn() => string.Empty;

	internal static string azo() => string.Empty;

	internal static string azp() => string.Empty;

	internal static string baa() => string.Empty;

	internal static string bab() => string.Empty;

	internal static string bac() => string.Empty;

	internal static string bad() => string.Empty;

	internal static string bae() => string.Empty;

	internal static string baf() => string.Empty;

	internal static string bag() => string.Empty;

	internal static string bak() => string.Empty;

	internal static string bal() => string.Empty;

	internal static string bam() => string.Empty;

	internal static string ban() => string.Empty;

	internal static string bar() => string.Empty;

	internal static string bat() => string.Empty;

	/// <summary>
	/// Adding an accessor means adding another parameterless static method of this form; nothing
	/// else in the class lists them.
	/// </summary>
	internal static string bfu() => string.Empty;

	internal static string bfv() => string.Empty;

	internal static string bfw() => string.Empty;
}
