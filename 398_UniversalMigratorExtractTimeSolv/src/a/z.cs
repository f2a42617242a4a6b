// Stand-in for the hidden text table a.z: the original table is not in this repository, so every
// accessor returns string.Empty.
namespace a;

internal static class z
{
	internal static string kt() => string.Empty;
	internal static string ku() => string.Empty;
	internal static string kv() => string.Empty;
	internal static string kw() => string.Empty;
	internal static string kx() => string.Empty;
	internal static string ky() => string.Empty;
}
