// Stand-in for the hidden text table a.ne: the original table is not in this repository, so every
// accessor returns string.Empty.
namespace a;

/// <summary>
/// Holds only parameterless static accessors and no fields, so nothing here keeps state between
/// calls. No setup call is needed first, and calls may come in any order or from several threads at
/// once.
/// </summary>
internal static class ne
{
	/// <summary>
	/// Every accessor in this class has the same body and returns string.Empty, so callers are told
	/// apart by the name they call, not by the value they get back. Changing one body affects only
	/// the callers of that name.
	/// </summary>
	internal static string ecj() => string.Empty;

	internal static string ecn() => string.Empty;

	internal static string egs() => string.Empty;

	internal static string egu() => string.Empty;

	internal static string egw() => string.Empty;

	internal static string egy() => string.Empty;

	internal static string egz() => string.Empty;

	internal static string eim() => string.Empty;

	internal static string enn() => string.Empty;

	internal static string eod() => string.Empty;

	internal static string ern() => string.Empty;

	internal static string euw() => string.Empty;

	internal static string eux() => string.Empty;

	internal static string euy() => string.Empty;

	internal static string euz() => string.Empty;

	internal static string eva() => string.Empty;

	internal static string evb() => string.Empty;

	internal static string evc() => string.Empty;

	internal static string evd() => string.Empty;

	internal static string eve() => string.Empty;

	internal static string evf() => string.Empty;

	internal static string evg() => string.Empty;

	internal static string evh() => string.Empty;

	internal static string evi() => string.Empty;

	internal static string evj() => string.Empty;

	internal static string evk() => string.Empty;

	internal static string evl() => string.Empty;

	internal static string evm() => string.Empty;

	internal static string evn() => string.Empty;

	internal static string evo() => string.Empty;

	internal static string evp() => string.Empty;

	internal static string evq() => string.Empty;

	internal static string evr() => string.Empty;

	internal static string evs() => string.Empty;

	internal static string evt() => string.Empty;

	/// <summary>
	/// Names run in groups (ecj to eod, ern, euw to evt, fah, gjh to gjt) with gaps between them.
	/// Order within the class has no effect, so a new accessor can go anywhere.
	/// </summary>
	internal static string fah() => string.Empty;

	internal static string gjh() => string.Empty;

	internal static string gji() => string.Empty;

	internal static string gjj() => string.Empty;

	internal static string gjk() => string.Empty;

	internal static string gjl() => string.Empty;

	internal static string gjm() => string.Empty;

	internal static string gjn() => string.Empty;

	internal static string gjo() => string.Empty;

	internal static string gjp() => string.Empty;

	internal static string gjq() => string.Empty;

	internal static string gjr() => string.Empty;

	internal static string gjs() => string.Empty;

	/// <summary>
	/// string.Empty is never null, so no caller of these accessors needs a null check. Since it is
	/// one shared instance, the calls allocate nothing.
	/// </summary>
	internal static string gjt() => string.Empty;
}
