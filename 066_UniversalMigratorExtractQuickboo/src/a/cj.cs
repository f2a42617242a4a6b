// Stand-in for the hidden text table a.cj (column names, labels and query texts of the invoice,
// entity type and other readers): the original table is not in this repository, so every accessor
// returns string.Empty.
namespace a;

/// <summary>
/// Each accessor is a parameterless static method that returns a string and reads no input or
/// state, so repeated calls give the same text. The names run in ordered groups, such as anh to
/// anq, ayv to aze, azk to azt and bdx to bfb. A reader picks its text by which method it calls,
/// and adding a text means adding another method.
/// </summary>
internal static class cj
{
	/// <summary>
	/// The accessors are internal and static, so any code in the assembly can call them without an
	/// instance.
	/// </summary>
	internal static string anh() => string.Empty;

	internal static string ani() => string.Empty;

	internal static string anj() => string.Empty;

	internal static string ank() => string.Empty;

	internal static string anl() => string.Empty;

	internal static string anm() => string.Empty;

	internal static string ann() => string.Empty;

	internal static string ano() => string.Empty;

	internal static string anp() => string.Empty;

	internal static string anq() => string.Empty;

	internal static string ass() => string.Empty;

	internal static string ast() => string.Empty;

	internal static string aym() => string.Empty;

	internal static string ayv() => string.Empty;

	internal static string ayw() => string.Empty;

	internal static string ayx() => string.Empty;

	internal static string ayy() => string.Empty;

	internal static string ayz() => string.Empty;

	internal static string aza() => string.Empty;

	internal static string azb() => string.Empty;

	internal static string azc() => string.Empty;

	internal static string azd() => string.Empty;

	internal static string aze() => string.Empty;

	internal static string azk() => string.Empty;

	internal static string azl() => string.Empty;

	internal static string azm() => string.Empty;

	internal static string azn() => string.Empty;

	internal static string azo() => string.Empty;

	internal static string azp() => string.Empty;

	internal static string azq() => string.Empty;

	internal static string azr() => string.Empty;

	internal static string azs() => string.Empty;

	internal static string azt() => string.Empty;

	internal static string bab() => string.Empty;

	internal static string bac() => string.Empty;

	internal static string bah() => string.Empty;

	internal static string bcx() => string.Empty;

	internal static string bcy() => string.Empty;

	internal static string bcz() => string.Empty;

	internal static string bda() => string.Empty;

	internal static string bdx() => string.Empty;

	internal static string bdy() => string.Empty;

	internal static string bdz() => string.Empty;

	internal static string bea() => string.Empty;

	internal static string beb() => string.Empty;

	internal static string bec() => string.Empty;

	internal static string bed() => string.Empty;

	internal static string bee() => string.Empty;

	internal static string bef() => string.Empty;

	internal static string beg() => string.Empty;

	internal static string beh() => string.Empty;

	internal static string bei() => string.Empty;

	internal static string bej() => string.Empty;

	internal static string bek() => string.Empty;

	internal static string bel() => string.Empty;

	internal static string bem() => string.Empty;

	internal static string ben() => string.Empty;

	internal static string beo() => string.Empty;

	internal static string bep() => string.Empty;

	internal static string beq() => string.Empty;

	internal static string ber() => string.Empty;

	internal static string bes() => string.Empty;

	internal static string bet() => string.Empty;

	internal static string beu() => string.Empty;

	internal static string bev() => string.Empty;

	internal static string bew() => string.Empty;

	internal static string bex() => string.Empty;

	internal static string bey() => string.Empty;

	internal static string bez() => string.Empty;

	internal static string bfa() => string.Empty;

	internal static string bfb() => string.Empty;
}
