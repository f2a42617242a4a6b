// Stand-in for the hidden text table s.c: the original table is not in this repository, so every
// accessor returns string.Empty.
namespace s;

internal static class c
{
	internal static string lo() => string.Empty;

	internal static string lp => string.Empty;

	internal static string lq => string.Empty;
}
