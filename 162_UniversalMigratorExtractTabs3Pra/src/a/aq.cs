// Stand-in for the hidden text table a.aq: the original table is not in this repository, so every
// accessor returns string.Empty.
namespace a;

/// <summary>
/// The class is static and stateless. Every accessor takes no arguments and returns string.Empty,
/// so results never vary between calls and are never null.
/// </summary>
internal static class aq
{
	/// <summary>
	/// The accessors are methods, not constants or properties, so callers write aq.aam() with
	/// parentheses. A result cannot be used where a compile-time constant is required.
	/// </summary>
	internal static string aam() => string.Empty;

	internal static string aan() => string.Empty;

	internal static string aao() => string.Empty;

	internal static string aap() => string.Empty;

	internal static string aaq() => string.Empty;

	internal static string aar() => string.Empty;

	internal static string aas() => string.Empty;

	internal static string aat() => string.Empty;

	internal static string aau() => string.Empty;

	internal static string aav() => string.Empty;

	internal static string aaw() => string.Empty;

	internal static string aax() => string.Empty;

	internal static string aay() => string.Empty;

	internal static string aaz() => string.Empty;

	internal static string aba() => string.Empty;

	internal static string abb() => string.Empty;

	internal static string abc() => string.Empty;

	internal static string abd() => string.Empty;

	internal static string abe() => string.Empty;

	internal static string abf() => string.Empty;

	internal static string abg() => string.Empty;

	internal static string abh() => string.Empty;

	internal static string abi() => string.Empty;

	internal static string abj() => string.Empty;

	internal static string abk() => string.Empty;

	internal static string abl() => string.Empty;

	internal static string abm() => string.Empty;

	internal static string abn() => string.Empty;

	internal static string abo() => string.Empty;

	internal static string abp() => string.Empty;

	internal static string abq() => string.Empty;

	internal static string abr() => string.Empty;

	internal static string abs() => string.Empty;

	internal static string abt() => string.Empty;

	internal static string abu() => string.Empty;

	internal static string abv() => string.Empty;

	internal static string abw() => string.Empty;

	internal static string abx() => string.Empty;

	internal static string aby() => string.Empty;

	internal static string abz() => string.Empty;

	/// <summary>
	/// The bodies read nothing but string.Empty. A call therefore has no side effects, and the
	/// order or number of calls makes no difference.
	/// </summary>
	internal static string aca() => string.Empty;

	internal static string acb() => string.Empty;

	internal static string acc() => string.Empty;

	internal static string acd() => string.Empty;

	internal static string ace() => string.Empty;

	internal static string acf() => string.Empty;

	internal static string acg() => string.Empty;

	internal static string ach() => string.Empty;

	internal static string aci() => string.Empty;

	internal static string acj() => string.Empty;

	internal static string ack() => string.Empty;

	internal static string acl() => string.Empty;

	internal static string acm() => string.Empty;

	internal static string acn() => string.Empty;

	internal static string aco() => string.Empty;

	internal static string acp() => string.Empty;

	internal static string acq() => string.Empty;

	internal static string acr() => string.Empty;

	internal static string acs() => string.Empty;

	internal static string act() => string.Empty;

	internal static string acu() => string.Empty;

	internal static string acv() => string.Empty;

	internal static string acw() => string.Empty;

	internal static string acx() => string.Empty;

	internal static string acy() => string.Empty;

	internal static string acz() => string.Empty;

	internal static string ada() => string.Empty;

	internal static string adb() => string.Empty;

	internal static string adc() => string.Empty;

	internal static string ade() => string.Empty;

	internal static string adf() => string.Empty;

	internal static string adg() => string.Empty;

	internal static string adh() => string.Empty;

	internal static string adi() => string.Empty;

	internal static string adj() => string.Empty;

	internal static string adk() => string.Empty;

	internal static string adl() => string.Empty;

	internal static string adm() => string.Empty;

	internal static string adn() => string.Empty;

	internal static string ado() => string.Empty;

	/// <summary>
	/// vs sits after the aam-to-ado run but behaves the same as every other accessor. Any two
	/// results here compare equal, since all return the one shared string.Empty instance.
	/// </summary>
	internal static string vs() => string.Empty;
}
