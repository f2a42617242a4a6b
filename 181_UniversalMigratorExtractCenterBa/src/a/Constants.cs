// Stand-in for the hidden text table Constants (Constants.NET.Communication_Files and
// Constants.TXT.Extension): the original table is not in this repository, so every accessor
// returns string.Empty.
namespace UniversalMigrator.Extract.CenterBase.Agents;

internal static class Constants
{
	internal static class NET
	{
		public static string Communication_Files => string.Empty;
	}

	internal static class TXT
	{
		public static string Extension => string.Empty;
	}
}
