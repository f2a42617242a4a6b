// Stand-in for the hidden text table a.bh: the original table is not in this repository, so every
// accessor returns string.Empty.
namespace a;

internal static class bh
{
	internal static string agf() => string.Empty;
	internal static string api() => string.Empty;
	internal static string aww() => string.Empty;
	internal static string awx() => string.Empty;
}
