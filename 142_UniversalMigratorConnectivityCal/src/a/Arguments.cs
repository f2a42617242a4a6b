// Stand-in for the hidden text table Arguments (imported as "a"): the original table is not in this
// repository, so every accessor returns string.Empty.
internal static class Arguments
{
	public static string ac => string.Empty;
	public static string ad => string.Empty;
	public static string af => string.Empty;
	public static string ah => string.Empty;
	public static string ak => string.Empty;
	public static string am => string.Empty;
	public static string ao => string.Empty;
	public static string lc => string.Empty;
	public static string le => string.Empty;
	public static string lf => string.Empty;
	public static string lg => string.Empty;
	public static string rx => string.Empty;
	public static string ry => string.Empty;
}
