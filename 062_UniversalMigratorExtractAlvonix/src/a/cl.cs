// Stand-in for the hidden text table a.cl: the original table is not in this repository, so every
// accessor returns string.Empty.
namespace a;

/// <summary>
/// Every accessor is a parameterless static method that returns a string and reads no input or
/// state, so each call gives the same text and callers may call it as often as they like. A text is
/// fetched by calling the method of that name, not by index or key.
/// </summary>
internal static class cl
{
	internal static string abs() => string.Empty;

	internal static string abx() => string.Empty;

	internal static string acb() => string.Empty;

	internal static string acc() => string.Empty;

	internal static string akh() => string.Empty;

	internal static string amv() => string.Empty;

	internal static string amw() => string.Empty;

	internal static string amx() => string.Empty;

	internal static string amy() => string.Empty;

	internal static string amz() => string.Empty;

	internal static string ana() => string.Empty;

	internal static string anj() => string.Empty;

	internal static string ank() => string.Empty;

	internal static string anx() => string.Empty;

	internal static string any() => string.Empty;

	internal static string aol() => string.Empty;

	internal static string aom() => string.Empty;

	internal static string aon() => string.Empty;

	internal static string aoo() => string.Empty;

	internal static string aop() => string.Empty;

	internal static string aou() => string.Empty;

	internal static string aov() => string.Empty;

	internal static string aow() => string.Empty;
}
