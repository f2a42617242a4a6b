// Stand-in for the hidden text table a.en (an obfuscated string table with byte data that the calling
// files reach through 'using static UniversalMigrator.Connectivity.ZolaSuite.a;' as en.bwx() … en.bze()):
// the original table is not in this repository, so every accessor returns string.Empty.
namespace UniversalMigrator.Connectivity.ZolaSuite;

internal static class a
{
	internal static class en
	{
		internal static string bwx() => string.Empty;
		internal static string bwy() => string.Empty;
		internal static string bwz() => string.Empty;
		internal static string bxa() => string.Empty;
		internal static string bxb() => string.Empty;
		internal static string bxc() => string.Empty;
		internal static string bxd() => string.Empty;
		internal static string bxe() => string.Empty;
		internal static string bxf() => string.Empty;
		internal static string bym() => string.Empty;
		internal static string byn() => string.Empty;
		internal static string byp() => string.Empty;
		internal static string byt() => string.Empty;
		internal static string byu() => string.Empty;
		internal static string byv() => string.Empty;
		internal static string byw() => string.Empty;
		internal static string byx() => string.Empty;
		internal static string byy() => string.Empty;
		internal static string byz() => string.Empty;
		internal static string bza() => string.Empty;
		internal static string bzb() => string.Empty;
		internal static string bzc() => string.Empty;
		internal static string bzd() => string.Empty;
		internal static string bze() => string.Empty;
	}
}
