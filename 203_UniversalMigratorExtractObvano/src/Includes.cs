namespace UniversalMigrator.Extract.Obvano.Includes;

/// <summary>
/// The names the activity report of a client is filed under. The report is asked for as a PDF
/// (the service returns it inside a JSON reply), so the file takes the PDF's extension, as the
/// statements beside it do.
/// </summary>
internal static class Files
{
	public const string Invoices = "Invoices";

	public const string Json = ".pdf";
}

/// <summary>
/// The suffix of a downloaded report in the cache: the PDF's extension.
/// </summary>
internal static class Folders
{
	public const string ContentFiles = ".pdf";
}

/// <summary>
/// The folder of the content cache that the activity reports are downloaded into.
/// </summary>
internal static class CachedFolders
{
	public const string ActivityReports = "activityreports";
}
