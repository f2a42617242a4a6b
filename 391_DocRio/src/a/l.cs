// Stand-in for the hidden text table a.l: the original table is not in this repository, so every
// accessor returns string.Empty.
namespace a;

internal static class l
{
	public static string cg() => string.Empty;

	public static string ch() => string.Empty;

	public static string cn() => string.Empty;

	public static string co() => string.Empty;

	public static string dq() => string.Empty;

	public static string ds() => string.Empty;

	public static string dt() => string.Empty;

	public static string du() => string.Empty;

	public static string dv() => string.Empty;
}
