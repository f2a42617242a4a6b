// Stand-in for the hidden text table a.ay (column names, queries and type codes of the NorveVex
// extractor): the original table is not in this repository, so every accessor returns string.Empty.
namespace a;

/// <summary>
/// No field or state stands behind these accessors, so each can be called at any time, in any order
/// and from any thread, and repeated calls always give back the same string.
/// </summary>
internal static class ay
{
	/// <summary>
	/// These are methods, not const fields, so their results cannot appear in case labels,
	/// attribute arguments or optional parameter defaults; code that needs a fixed value must keep
	/// a result in a readonly field or a local.
	/// </summary>
	internal static string aeu() => string.Empty;
	internal static string aev() => string.Empty;
	internal static string aew() => string.Empty;
	internal static string aex() => string.Empty;
	internal static string afe() => string.Empty;
	internal static string aff() => string.Empty;
	internal static string afg() => string.Empty;
	internal static string afh() => string.Empty;
	internal static string afi() => string.Empty;
	internal static string afj() => string.Empty;
	internal static string afk() => string.Empty;
	internal static string afl() => string.Empty;
	internal static string afm() => string.Empty;
	internal static string afn() => string.Empty;
	internal static string afq() => string.Empty;
	internal static string afu() => string.Empty;
	internal static string afv() => string.Empty;
	internal static string afw() => string.Empty;
	/// <summary>
	/// The names run in alphabetical order with gaps, such as from afw to agb; a call site must use
	/// the exact name, since no accessor is chosen by index or lookup.
	/// </summary>
	internal static string agb() => string.Empty;
	internal static string agc() => string.Empty;
	internal static string agd() => string.Empty;
	internal static string age() => string.Empty;
	internal static string agf() => string.Empty;
	internal static string agg() => string.Empty;
	internal static string agh() => string.Empty;
	internal static string agi() => string.Empty;
	internal static string agj() => string.Empty;
	internal static string agk() => string.Empty;
	internal static string agl() => string.Empty;
	internal static string agv() => string.Empty;
	internal static string agw() => string.Empty;
	internal static string agx() => string.Empty;
	internal static string agy() => string.Empty;
	internal static string agz() => string.Empty;
	internal static string aha() => string.Empty;
	internal static string ahb() => string.Empty;
	internal static string ahj() => string.Empty;
	internal static string ahk() => string.Empty;
	internal static string aka() => string.Empty;
	internal static string akb() => string.Empty;
	internal static string akc() => string.Empty;
	internal static string akf() => string.Empty;
	internal static string akg() => string.Empty;
	internal static string akh() => string.Empty;
	internal static string aki() => string.Empty;
	internal static string akj() => string.Empty;
	internal static string akk() => string.Empty;
	internal static string akl() => string.Empty;
	internal static string akm() => string.Empty;
	internal static string akn() => string.Empty;
	internal static string ako() => string.Empty;
	internal static string akp() => string.Empty;
	/// <summary>
	/// The two-letter accessors follow the three-letter ones. All are internal, so only this
	/// assembly can call them, and a rename here must be matched at each caller in it.
	/// </summary>
	internal static string ua() => string.Empty;
	internal static string uf() => string.Empty;
	internal static string vw() => string.Empty;
	internal static string yk() => string.Empty;
}
