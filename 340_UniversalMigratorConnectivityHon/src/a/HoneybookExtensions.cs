// Stand-in for the hidden text table HoneybookExtensions.aa: the original table is not in this
// repository, so every accessor returns string.Empty.
namespace HoneybookExtensions;

internal static class aa
{
	internal static string lo() => string.Empty;
	internal static string md() => string.Empty;
	internal static string mf() => string.Empty;
	internal static string mg() => string.Empty;
	internal static string mh() => string.Empty;
	internal static string mk() => string.Empty;
	internal static string ml() => string.Empty;
	internal static string mp() => string.Empty;
	internal static string nk() => string.Empty;
	internal static string nr() => string.Empty;
}
