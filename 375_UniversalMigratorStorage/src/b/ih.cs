// Stand-in for the hidden text table b.ih: the original table is not in this repository, so every
// accessor returns string.Empty.
namespace b;

/// <summary>
/// Holds parameterless static accessors that each return string.Empty, so every call gives the same
/// text whichever accessor is used; none takes input, reads state or depends on the order of calls.
/// </summary>
internal static class ih
{
	/// <summary>
	/// The accessors differ only in name: a caller picks one by name and gets string.Empty from
	/// each.
	/// </summary>
	public static string bhy() => string.Empty;

	public static string bwr() => string.Empty;

	public static string cbf() => string.Empty;

	public static string cmp() => string.Empty;

	public static string cow() => string.Empty;

	public static string csz() => string.Empty;

	public static string cta() => string.Empty;

	public static string ctb() => string.Empty;

	public static string ctc() => string.Empty;

	public static string ctd() => string.Empty;

	public static string cte() => string.Empty;

	public static string ctf() => string.Empty;

	public static string ctg() => string.Empty;

	public static string cth() => string.Empty;

	public static string cti() => string.Empty;

	public static string ctj() => string.Empty;

	public static string ctk() => string.Empty;

	public static string ctl() => string.Empty;

	public static string ctm() => string.Empty;

	public static string ctn() => string.Empty;

	public static string cto() => string.Empty;

	public static string ctp() => string.Empty;

	public static string ctq() => string.Empty;

	public static string ctr() => string.Empty;

	public static string cts() => string.Empty;
}
