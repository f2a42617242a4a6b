// Stand-in for the hidden text table c.aw: the original table is not in this repository, so every
// accessor returns string.Empty.
namespace c;

/// <summary>
/// Gathers named text accessors into one static class with no fields, so nothing is shared between
/// calls and they may be made in any order or from any thread. Each accessor is an
/// expression-bodied method that takes no arguments and returns string.Empty, so repeated calls to
/// the same accessor always give equal results.
/// </summary>
internal static class aw
{
	/// <summary>
	/// These are methods rather than constants, so each value is produced at the call and cannot
	/// appear where C# needs a compile-time constant, such as a case label or an attribute
	/// argument.
	/// </summary>
	public static string ov() => string.Empty;
	public static string oz() => string.Empty;
	public static string pa() => string.Empty;
	public static string pn() => string.Empty;
	public static string po() => string.Empty;
	public static string pp() => string.Empty;
	public static string pq() => string.Empty;
	public static string pr() => string.Empty;
	public static string ps() => string.Empty;
	public static string pt() => string.Empty;
	public static string pu() => string.Empty;
	public static string pv() => string.Empty;
	public static string pw() => string.Empty;
	public static string px() => string.Empty;
	public static string py() => string.Empty;
	public static string pz() => string.Empty;
	public static string qa() => string.Empty;
	public static string qb() => string.Empty;
	public static string qc() => string.Empty;
	public static string qd() => string.Empty;
	public static string qe() => string.Empty;
	public static string qf() => string.Empty;
	public static string qg() => string.Empty;
	public static string qh() => string.Empty;
	public static string qi() => string.Empty;
	public static string qj() => string.Empty;
	public static string qk() => string.Empty;
	public static string ql() => string.Empty;
	public static string qm() => string.Empty;
	public static string qn() => string.Empty;
	public static string qo() => string.Empty;
	public static string qp() => string.Empty;
	public static string qq() => string.Empty;
	public static string qr() => string.Empty;
	public static string qs() => string.Empty;
	public static string qt() => string.Empty;
	public static string qu() => string.Empty;
	public static string qv() => string.Empty;
}
