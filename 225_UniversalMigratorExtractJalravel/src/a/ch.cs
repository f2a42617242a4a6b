// The original string table is not in this repository: its accessors give empty text.
namespace a;

/// <summary>
/// Static and stateless: every accessor takes no arguments and returns string.Empty, so a result
/// never depends on when or how often it is called, and no order of calls is needed.
/// </summary>
internal static class ch
{
	/// <summary>
	/// Each accessor is a separate method, so a caller bound to one name, such as agz, keeps
	/// compiling only while that name stays declared here.
	/// </summary>
	internal static string agz() => string.Empty;
	internal static string amt() => string.Empty;
	internal static string amu() => string.Empty;
	internal static string anc() => string.Empty;
	internal static string ane() => string.Empty;
	internal static string anf() => string.Empty;
	internal static string aou() => string.Empty;
	internal static string apy() => string.Empty;
	internal static string avq() => string.Empty;
	internal static string avr() => string.Empty;
	internal static string avs() => string.Empty;
	internal static string avt() => string.Empty;
	internal static string awf() => string.Empty;
	internal static string awi() => string.Empty;
	internal static string awj() => string.Empty;
	internal static string awk() => string.Empty;
	internal static string awl() => string.Empty;
	internal static string awm() => string.Empty;
	internal static string awn() => string.Empty;
	internal static string ays() => string.Empty;
}
