// Stand-in for the hidden text table a.bj (column names and query texts of the matter location,
// matter note, participant and practice area readers): the original table is not in this
// repository, so every accessor returns string.Empty.
namespace a;

internal static class bj
{
	internal static string aam() => string.Empty;

	internal static string aan() => string.Empty;

	internal static string abp() => string.Empty;

	internal static string acz() => string.Empty;

	internal static string adw() => string.Empty;

	internal static string aix() => string.Empty;

	internal static string aju() => string.Empty;

	internal static string ake() => string.Empty;

	internal static string anp() => string.Empty;

	internal static string aos() => string.Empty;

	internal static string aot() => string.Empty;

	internal static string aou() => string.Empty;

	internal static string aov() => string.Empty;

	internal static string aow() => string.Empty;

	internal static string aoz() => string.Empty;

	internal static string apa() => string.Empty;

	internal static string apb() => string.Empty;

	internal static string apd() => string.Empty;

	internal static string ape() => string.Empty;

	internal static string apf() => string.Empty;

	internal static string apg() => string.Empty;

	internal static string aph() => string.Empty;

	internal static string apn() => string.Empty;

	internal static string apo() => string.Empty;

	internal static string apq() => string.Empty;
}
