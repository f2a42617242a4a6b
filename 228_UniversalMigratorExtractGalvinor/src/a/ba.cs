// Stand-in for the hidden text table a.ba (column names, table names and code texts of the Galvinor
// reader): the original table is not in this repository, so every accessor returns string.Empty.
namespace a;

/// <summary>
/// Static, stateless accessors in namespace a, each returning string.Empty and taking no
/// parameters. Several share names with the accessors of StringTable, such as vn, zb and agc, but
/// they are separate methods, and callers choose between them by class name.
/// </summary>
internal static class ba
{
	/// <summary>
	/// vn is declared both here and in StringTable, where it also returns string.Empty; the two are
	/// unrelated methods.
	/// </summary>
	internal static string vn() => string.Empty;

	internal static string zb() => string.Empty;

	internal static string zd() => string.Empty;

	internal static string zk() => string.Empty;

	internal static string zl() => string.Empty;

	internal static string zx() => string.Empty;

	/// <summary>
	/// afj is the only one of these three that StringTable also declares; afi and afm exist only
	/// here.
	/// </summary>
	internal static string afi() => string.Empty;

	internal static string afj() => string.Empty;

	internal static string afm() => string.Empty;

	internal static string agc() => string.Empty;

	internal static string agd() => string.Empty;

	internal static string ahg() => string.Empty;

	internal static string ahr() => string.Empty;

	/// <summary>
	/// aif through aiv continue past aie, the last accessor of StringTable, and have no namesake
	/// there.
	/// </summary>
	internal static string aif() => string.Empty;

	internal static string aig() => string.Empty;

	internal static string aih() => string.Empty;

	internal static string aii() => string.Empty;

	internal static string aik() => string.Empty;

	internal static string aim() => string.Empty;

	internal static string aiq() => string.Empty;

	internal static string aiv() => string.Empty;

	/// <summary>
	/// ala to all and alw to amg are two unbroken runs, all returning string.Empty.
	/// </summary>
	internal static string ala() => string.Empty;

	internal static string alb() => string.Empty;

	internal static string alc() => string.Empty;

	internal static string ald() => string.Empty;

	internal static string ale() => string.Empty;

	internal static string alf() => string.Empty;

	internal static string alg() => string.Empty;

	internal static string alh() => string.Empty;

	internal static string ali() => string.Empty;

	internal static string alj() => string.Empty;

	internal static string alk() => string.Empty;

	internal static string all() => string.Empty;

	internal static string alw() => string.Empty;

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
}
