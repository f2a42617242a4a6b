// Stand-in for the hidden text table a.al (column names, query texts and ids of the contact database
// reader): the original table is not in this repository, so every accessor returns string.Empty.
namespace a;

internal static class al
{
	internal static string mg() => string.Empty;

	internal static string mh() => string.Empty;

	internal static string mi() => string.Empty;

	internal static string mj() => string.Empty;

	internal static string nc() => string.Empty;

	internal static string ng() => string.Empty;

	internal static string nh() => string.Empty;

	internal static string nq() => string.Empty;

	internal static string pu() => string.Empty;

	internal static string qy() => string.Empty;

	internal static string rb() => string.Empty;

	internal static string rc() => string.Empty;

	internal static string rf() => string.Empty;

	internal static string rg() => string.Empty;

	internal static string rh() => string.Empty;

	internal static string ri() => string.Empty;

	internal static string rj() => string.Empty;

	internal static string rk() => string.Empty;

	internal static string ro() => string.Empty;

	internal static string rp() => string.Empty;
}
