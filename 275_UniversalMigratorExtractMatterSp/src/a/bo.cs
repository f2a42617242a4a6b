// Stand-in for the hidden text table a.bo (column names and queries of the MatterSphere reader):
// the original table is not in this repository, so every accessor returns string.Empty.
namespace a;

/// <summary>
/// Each member is a parameterless static method rather than a const, so its value is only known at
/// run time and cannot appear in a switch case label, an attribute argument or a const field. Every
/// call returns the one shared string.Empty instance, so comparing any two results by reference or
/// by value gives the same answer.
/// </summary>
internal static class bo
{
	internal static string abu() => string.Empty;

	internal static string aiw() => string.Empty;

	internal static string aix() => string.Empty;

	internal static string aiy() => string.Empty;

	internal static string aiz() => string.Empty;

	internal static string aje() => string.Empty;

	internal static string ajf() => string.Empty;

	internal static string ajg() => string.Empty;

	internal static string ajh() => string.Empty;

	internal static string aji() => string.Empty;

	internal static string akp() => string.Empty;

	internal static string akq() => string.Empty;

	internal static string akr() => string.Empty;

	internal static string aks() => string.Empty;

	internal static string aqt() => string.Empty;

	internal static string aqu() => string.Empty;

	internal static string aqv() => string.Empty;

	internal static string aqw() => string.Empty;

	internal static string aqx() => string.Empty;

	internal static string aqy() => string.Empty;

	internal static string aqz() => string.Empty;

	internal static string ara() => string.Empty;

	internal static string arb() => string.Empty;

	internal static string arc() => string.Empty;

	internal static string arm() => string.Empty;

	internal static string arn() => string.Empty;

	internal static string aro() => string.Empty;

	internal static string arp() => string.Empty;
}
