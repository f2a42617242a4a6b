// Stand-in for the hidden text table a.z: the original table is not in this repository, so every
// accessor returns string.Empty.
namespace a;

internal static class z
{
	public static string ia() => string.Empty;
	public static string ib() => string.Empty;
	public static string ic() => string.Empty;
	public static string id() => string.Empty;
}
