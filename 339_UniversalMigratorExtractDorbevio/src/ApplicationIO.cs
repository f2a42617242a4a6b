namespace UniversalMigrator.Extract.Dorbevio;

/// <summary>
/// The folders of the user that runs the program.
/// </summary>
internal static class ApplicationIO
{
	public static string Documents { get; } = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
}
