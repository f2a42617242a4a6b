// Stand-in for the hidden text table that the argument requests import with
// "using static System.Collections.Generic.EnumerableExtensions_Class" (mptbx … mptcb):
// the original table is not in this repository, so every accessor returns string.Empty.
namespace System.Collections.Generic;

internal static class EnumerableExtensions_Class
{
	public static string mptbx() => string.Empty;

	public static string mptby() => string.Empty;

	public static string mptbz() => string.Empty;

	public static string mptca() => string.Empty;

	public static string mptcb() => string.Empty;
}
