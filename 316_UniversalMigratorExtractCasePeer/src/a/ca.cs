// The original table is not in this repository: its accessors give string.Empty.
namespace a;

internal static class ca
{
	public static string ayb() => string.Empty;

	public static string ayc() => string.Empty;
}
