// Stand-in for the hidden text table a.bi, which is not in this repository: every accessor returns
// string.Empty.
namespace a;

/// <summary>
/// Holds argument-free static accessors that each return the same empty string. Every caller gets
/// identical text whichever accessor it names, so results that are combined, compared or looked up
/// cannot be told apart by their content. None of them takes input, reads state or has side
/// effects, so they can be called in any order and any number of times. Adding a call requires the
/// exact three-letter accessor to be declared here, or the build fails.
/// </summary>
internal static class bi
{
	internal static string aau() => string.Empty;

	internal static string aav() => string.Empty;

	internal static string abx() => string.Empty;

	internal static string aby() => string.Empty;

	internal static string abz() => string.Empty;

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

	internal static string ady() => string.Empty;

	internal static string adz() => string.Empty;

	internal static string aea() => string.Empty;

	internal static string aeb() => string.Empty;

	internal static string aec() => string.Empty;

	internal static string aed() => string.Empty;

	internal static string aee() => string.Empty;
}
