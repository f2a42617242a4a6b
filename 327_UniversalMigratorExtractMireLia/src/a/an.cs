// Stand-in for the obfuscated string table a.an, which is not in this repository: each accessor
// gives empty text, but the names of four matter custom fields (rk to rn), which give their own
// names so that their definitions keep distinct ids.

namespace a;

internal static class an
{
	public static string aag() => string.Empty;

	public static string aah() => string.Empty;

	public static string aai() => string.Empty;

	public static string aaj() => string.Empty;

	public static string aak() => string.Empty;

	public static string aal() => string.Empty;

	public static string aam() => string.Empty;

	public static string aan() => string.Empty;

	public static string aao() => string.Empty;

	public static string aap() => string.Empty;

	public static string aaq() => string.Empty;

	public static string aar() => string.Empty;

	public static string aas() => string.Empty;

	public static string aat() => string.Empty;

	public static string aau() => string.Empty;

	public static string abk() => string.Empty;

	public static string abl() => string.Empty;

	public static string abm() => string.Empty;

	public static string rh() => string.Empty;

	public static string ri() => string.Empty;

	public static string rj() => string.Empty;

	public static string rk() => nameof(rk);

	public static string rl() => nameof(rl);

	public static string rm() => nameof(rm);

	public static string rn() => nameof(rn);

	public static string ro() => string.Empty;

	public static string rp() => string.Empty;

	public static string rq() => string.Empty;

	public static string rr() => string.Empty;

	public static string rs() => string.Empty;

	public static string rt() => string.Empty;

	public static string ru() => string.Empty;

	public static string tj() => string.Empty;

	public static string tk() => string.Empty;

	public static string tl() => string.Empty;

	public static string ts() => string.Empty;

	public static string tt() => string.Empty;

	public static string tu() => string.Empty;

	public static string tv() => string.Empty;

	public static string vl() => string.Empty;

	public static string vm() => string.Empty;

	public static string xc() => string.Empty;

	public static string xh() => string.Empty;
}
