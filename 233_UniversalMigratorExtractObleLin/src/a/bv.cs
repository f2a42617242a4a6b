// Stand-in for the hidden text table a.bv (column names, queries and codes of the ObleLin reader): the
// original table is not in this repository, so every accessor returns string.Empty.
namespace a;

/// <summary>
/// Gives texts by name: each of its twenty-nine accessors takes no argument, keeps no state and
/// returns string.Empty, so every caller receives the same empty text whichever accessor it calls
/// and in whatever order.
/// </summary>
internal static class bv
{
	internal static string aeh() => string.Empty;

	internal static string aei() => string.Empty;

	internal static string aer() => string.Empty;

	internal static string aes() => string.Empty;

	internal static string aet() => string.Empty;

	internal static string afd() => string.Empty;

	internal static string aid() => string.Empty;

	internal static string aig() => string.Empty;

	internal static string aih() => string.Empty;

	internal static string ajc() => string.Empty;

	internal static string ala() => string.Empty;

	internal static string alj() => string.Empty;

	internal static string alx() => string.Empty;

	internal static string aly() => string.Empty;

	internal static string alz() => string.Empty;

	internal static string ama() => string.Empty;

	internal static string amb() => string.Empty;

	internal static string amc() => string.Empty;

	internal static string amd() => string.Empty;

	internal static string ame() => string.Empty;

	internal static string amf() => string.Empty;

	internal static string amg() => string.Empty;

	internal static string amh() => string.Empty;

	internal static string ami() => string.Empty;

	internal static string amj() => string.Empty;

	internal static string amk() => string.Empty;

	internal static string aml() => string.Empty;

	internal static string atb() => string.Empty;

	internal static string avz() => string.Empty;
}
