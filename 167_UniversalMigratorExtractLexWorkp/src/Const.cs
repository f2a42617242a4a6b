namespace UniversalMigrator.Common.LexWorkplace.Attributes;

/// <summary>
/// Fixed names of the extracted tree.
/// </summary>
internal static class Const
{
	public static class Paths
	{
		/// <summary>
		/// The folder that a matter's web documents sit in.
		/// </summary>
		public const string WebFolderPath = "Documents";
	}
}
