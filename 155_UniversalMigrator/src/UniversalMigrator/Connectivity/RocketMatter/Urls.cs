namespace UniversalMigrator.Connectivity.RocketMatter;

/// <summary>
/// Method fragments of the report, tag and note calls, appended to the API prefix like
/// "GetAllTrustAccountsForUser". Only GetNoteAndNoteVersions is named by its member; the other two
/// method names are not recorded in this repository.
/// </summary>
public static class Urls
{
	public const string ReportData = "GetReportData";

	public const string Tags = "GetTags";

	public const string GetNoteAndNoteVersions = "GetNoteAndNoteVersions";
}
