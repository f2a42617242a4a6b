// Stand-in for the hidden text table a.z: the original table is not in this repository. The id
// prefixes return their accessor's name, so that client, contact and the two category lists' ids
// stay apart; the blank and zero texts return string.Empty.
namespace a;

internal static class z
{
	internal static string kt() => nameof(kt);
	internal static string ku() => nameof(ku);
	internal static string kv() => string.Empty;
	internal static string kw() => nameof(kw);
	internal static string kx() => nameof(kx);
	internal static string ky() => string.Empty;
}
