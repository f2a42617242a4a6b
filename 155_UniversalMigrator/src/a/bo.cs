// Stand-in for the hidden text table a.bo: the original table is not in this repository, so every
// accessor returns string.Empty.
namespace a;

internal static class bo
{
	internal static string adt() => string.Empty;
	internal static string ady() => string.Empty;
	internal static string alt() => string.Empty;
	internal static string alu() => string.Empty;
	internal static string alv() => string.Empty;
	internal static string art() => string.Empty;
	internal static string aru() => string.Empty;
	internal static string arv() => string.Empty;
	internal static string arw() => string.Empty;
	internal static string arx() => string.Empty;
	internal static string ary() => string.Empty;
	internal static string arz() => string.Empty;
}
