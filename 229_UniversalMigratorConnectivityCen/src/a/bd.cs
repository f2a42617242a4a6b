// Stand-in for the hidden text table a.bd (reached as a.bd.X() and, through "using static a", as
// bd.X()): the original table is not in this repository, so every accessor returns string.Empty.
internal static class a
{
	internal static class bd
	{
		internal static string aqu() => string.Empty;
		internal static string aqv() => string.Empty;
		internal static string arl() => string.Empty;
		internal static string azh() => string.Empty;
		internal static string azw() => string.Empty;
		internal static string azx() => string.Empty;
		internal static string azy() => string.Empty;
		internal static string zo() => string.Empty;
	}
}
