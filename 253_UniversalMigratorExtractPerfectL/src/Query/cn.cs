// The original table of this class is not in this repository: a hidden text table of the queries
// and column names of the time activity and invoice rows. Its accessors give empty text.
namespace UniversalMigrator.Extract.PerfectLaw.Query;

internal static class cn
{
	public static string ami() => string.Empty;
	public static string aml() => string.Empty;
	public static string amy() => string.Empty;
	public static string ane() => string.Empty;
	public static string apj() => string.Empty;
	public static string apl() => string.Empty;
	public static string apm() => string.Empty;
	public static string asg() => string.Empty;
	public static string awv() => string.Empty;
	public static string bam() => string.Empty;
	public static string ban() => string.Empty;
	public static string bap() => string.Empty;
	public static string bdb() => string.Empty;
	public static string bde() => string.Empty;
	public static string big() => string.Empty;
	public static string bii() => string.Empty;
	public static string bik() => string.Empty;
	public static string bin() => string.Empty;
	public static string bis() => string.Empty;
	public static string bit() => string.Empty;
	public static string biu() => string.Empty;
	public static string biv() => string.Empty;
	public static string biw() => string.Empty;
	public static string biy() => string.Empty;
	public static string bja() => string.Empty;
	public static string bjb() => string.Empty;
}
