// Stand-in for the hidden text table __ (an obfuscated string table with byte data that the calling
// files reach as __.cf(), __.uo() … __.uy(), __.a(), __.tt() … __.uc()): the original table is not
// in this repository, so every accessor returns string.Empty. It stands in the global namespace,
// where the calling files find it without a using.
internal static class __
{
	internal static string a() => string.Empty;
	internal static string cf() => string.Empty;
	internal static string tt() => string.Empty;
	internal static string tu() => string.Empty;
	internal static string tv() => string.Empty;
	internal static string tw() => string.Empty;
	internal static string tx() => string.Empty;
	internal static string ty() => string.Empty;
	internal static string tz() => string.Empty;
	internal static string ua() => string.Empty;
	internal static string ub() => string.Empty;
	internal static string uc() => string.Empty;
	internal static string uo() => string.Empty;
	internal static string up() => string.Empty;
	internal static string uq() => string.Empty;
	internal static string ur() => string.Empty;
	internal static string us() => string.Empty;
	internal static string ut() => string.Empty;
	internal static string uu() => string.Empty;
	internal static string uv() => string.Empty;
	internal static string uw() => string.Empty;
	internal static string ux() => string.Empty;
	internal static string uy() => string.Empty;
}
