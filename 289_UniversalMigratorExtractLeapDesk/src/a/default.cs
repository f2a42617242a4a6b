// Stand-in for the hidden text table @default: the original table is not in this repository, so
// every accessor returns string.Empty.

internal static class @default
{
	internal static string cat() => string.Empty;
}
