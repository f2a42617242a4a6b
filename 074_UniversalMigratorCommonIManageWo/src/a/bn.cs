// Stand-in for the hidden text table a.bn that the client applications, the permission names and
// the sign-in state key read: the original table is not in this repository, so every accessor
// returns string.Empty.
namespace a;

internal static class bn
{
	internal static string ni() => string.Empty;
	internal static string nj() => string.Empty;
	internal static string nk() => string.Empty;
	internal static string ns() => string.Empty;
	internal static string nt() => string.Empty;
	internal static string nu() => string.Empty;
	internal static string nz() => string.Empty;
}
