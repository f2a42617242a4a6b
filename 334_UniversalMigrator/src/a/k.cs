// Stand-in for the hidden text table a.k: the original table is not in this repository, so every
// accessor returns string.Empty.
namespace a;

internal static class k
{
	public static string ql() => string.Empty;

	public static string qm() => string.Empty;

	public static string qn() => string.Empty;

	public static string qo() => string.Empty;

	public static string qp() => string.Empty;

	public static string qq() => string.Empty;

	public static string qt() => string.Empty;

	public static string qu() => string.Empty;

	public static string qv() => string.Empty;

	public static string qw() => string.Empty;

	public static string sg() => string.Empty;

	public static string aee() => string.Empty;

	public static string aef() => string.Empty;

	public static string aeg() => string.Empty;
}
