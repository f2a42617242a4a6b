// Stand-in for the hidden text table u0012.v: the original table is not in this repository, so every
// accessor returns string.Empty.
namespace u0012;

internal static class v
{
	internal static string u000F() => string.Empty;
}
