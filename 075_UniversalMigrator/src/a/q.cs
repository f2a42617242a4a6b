// Stand-in for the hidden text table a.q: the original table is not in this repository, so every
// accessor returns string.Empty.
namespace a;

internal static class q
{
	internal static string tn() => string.Empty;

	internal static string ade() => string.Empty;
}
