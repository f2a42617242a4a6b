// Stand-in for the hidden text table a.w (column names and query texts of the ContactEase reader): the
// original table is not in this repository, so every accessor returns string.Empty.
namespace a;

/// <summary>
/// Every accessor is a static method with no parameters and no state, so its result never depends
/// on earlier calls, on arguments or on the calling thread.
/// </summary>
internal static class w
{
	/// <summary>
	/// These are method calls rather than constants, so their results reach callers only at run
	/// time and can't be used where C# demands a compile-time constant, such as a switch case label
	/// or an attribute argument.
	/// </summary>
	internal static string iw() => string.Empty;

	internal static string ix() => string.Empty;

	internal static string jp() => string.Empty;

	internal static string jq() => string.Empty;

	internal static string jr() => string.Empty;

	internal static string js() => string.Empty;

	internal static string jt() => string.Empty;

	internal static string ju() => string.Empty;

	internal static string jv() => string.Empty;

	internal static string jw() => string.Empty;

	internal static string jx() => string.Empty;

	internal static string jy() => string.Empty;

	/// <summary>
	/// After iw and ix, the names run jp through jz and then ka onward in alphabetical order;
	/// nothing indexes them by position, so callers must use each exact name.
	/// </summary>
	internal static string jz() => string.Empty;

	internal static string ka() => string.Empty;

	internal static string kb() => string.Empty;

	internal static string kc() => string.Empty;

	internal static string kd() => string.Empty;

	internal static string ke() => string.Empty;

	internal static string kf() => string.Empty;

	internal static string kg() => string.Empty;

	internal static string kh() => string.Empty;

	internal static string ki() => string.Empty;

	internal static string kj() => string.Empty;

	internal static string kk() => string.Empty;

	internal static string kl() => string.Empty;

	internal static string km() => string.Empty;

	internal static string kn() => string.Empty;

	internal static string ko() => string.Empty;

	internal static string kp() => string.Empty;

	internal static string kq() => string.Empty;

	internal static string kr() => string.Empty;

	internal static string ks() => string.Empty;

	internal static string kt() => string.Empty;

	internal static string ku() => string.Empty;

	internal static string kv() => string.Empty;

	internal static string kw() => string.Empty;

	internal static string kx() => string.Empty;

	internal static string ky() => string.Empty;

	internal static string kz() => string.Empty;

	/// <summary>
	/// Adding an accessor means adding one more method of the same shape; nothing else in the class
	/// has to change, since no table or switch lists them.
	/// </summary>
	internal static string la() => string.Empty;

	internal static string lb() => string.Empty;

	internal static string lc() => string.Empty;

	internal static string ld() => string.Empty;

	internal static string le() => string.Empty;

	internal static string lf() => string.Empty;

	internal static string lg() => string.Empty;

	internal static string lh() => string.Empty;

	internal static string li() => string.Empty;

	internal static string lj() => string.Empty;

	internal static string lk() => string.Empty;

	internal static string ll() => string.Empty;

	/// <summary>
	/// Each accessor is a one-line expression-bodied member, so the blank lines between them only
	/// space the text and change nothing.
	/// </summary>
	internal static string lm() => string.Empty;

	internal static string ln() => string.Empty;

	internal static string lo() => string.Empty;

	internal static string lp() => string.Empty;

	internal static string lq() => string.Empty;

	internal static string lr() => string.Empty;

	internal static string ls() => string.Empty;

	internal static string lt() => string.Empty;

	internal static string lu() => string.Empty;

	/// <summary>
	/// Each accessor is internal, so callers outside this assembly cannot reach it; renaming one
	/// breaks only call sites in the same assembly, and the compiler reports each of them.
	/// </summary>
	internal static string lv() => string.Empty;

	internal static string lw() => string.Empty;

	internal static string lx() => string.Empty;

	internal static string ly() => string.Empty;

	internal static string lz() => string.Empty;

	internal static string ma() => string.Empty;

	internal static string mb() => string.Empty;

	internal static string mc() => string.Empty;

	internal static string md() => string.Empty;

	internal static string me() => string.Empty;

	internal static string mf() => string.Empty;

	internal static string mg() => string.Empty;

	internal static string mh() => string.Empty;

	internal static string mi() => string.Empty;
}
