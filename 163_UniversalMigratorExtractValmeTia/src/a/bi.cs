// Stand-in for the hidden text table a.bi (the column names, queries and record texts of the
// ValmeTia records): the original table is not in this repository, so every accessor returns
// string.Empty.
namespace a;

/// <summary>
/// A static class with no fields. Every member is an expression-bodied accessor that returns
/// string.Empty, so the calls need no order, keep no state and give equal results however often
/// they run.
/// </summary>
internal static class bi
{
	/// <summary>
	/// Each accessor returns the same string.Empty instance, so two results compare equal both by
	/// value and by reference, and every result has Length 0.
	/// </summary>
	internal static string rw() => string.Empty;
	internal static string rx() => string.Empty;
	internal static string tm() => string.Empty;
	internal static string tw() => string.Empty;
	internal static string ug() => string.Empty;
	internal static string uj() => string.Empty;
	internal static string ul() => string.Empty;
	internal static string uu() => string.Empty;
	/// <summary>
	/// The accessors are listed in alphabetical order of their names. Nothing depends on that
	/// order, so a new accessor can go anywhere in the class.
	/// </summary>
	internal static string wv() => string.Empty;
	internal static string ww() => string.Empty;
	internal static string wx() => string.Empty;
	internal static string wy() => string.Empty;
	internal static string wz() => string.Empty;
	internal static string xa() => string.Empty;
	internal static string xb() => string.Empty;
	internal static string xc() => string.Empty;
	internal static string xd() => string.Empty;
	internal static string xe() => string.Empty;
	internal static string xf() => string.Empty;
	internal static string xg() => string.Empty;
	internal static string xh() => string.Empty;
	internal static string xi() => string.Empty;
	internal static string xj() => string.Empty;
	internal static string xk() => string.Empty;
	internal static string xl() => string.Empty;
	internal static string xm() => string.Empty;
	internal static string xn() => string.Empty;
	internal static string xo() => string.Empty;
	internal static string xp() => string.Empty;
	internal static string xq() => string.Empty;
	internal static string xr() => string.Empty;
	internal static string xs() => string.Empty;
	internal static string xt() => string.Empty;
	internal static string xu() => string.Empty;
	internal static string xv() => string.Empty;
	internal static string xw() => string.Empty;
	internal static string xx() => string.Empty;
	internal static string xy() => string.Empty;
	internal static string xz() => string.Empty;
	internal static string ya() => string.Empty;
	internal static string yb() => string.Empty;
	internal static string yc() => string.Empty;
	internal static string yd() => string.Empty;
	internal static string ye() => string.Empty;
	internal static string yf() => string.Empty;
	internal static string yg() => string.Empty;
	internal static string yh() => string.Empty;
	internal static string yi() => string.Empty;
	internal static string yj() => string.Empty;
	internal static string yk() => string.Empty;
	/// <summary>
	/// Like the others, the last accessor takes no arguments and never returns null, so a caller
	/// needs no null check on its result.
	/// </summary>
	internal static string yl() => string.Empty;
}
