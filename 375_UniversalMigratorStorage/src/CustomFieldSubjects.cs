namespace UniversalMigrator.Storage;

/// <summary>
/// Subjects of the custom fields the store defines itself.
/// </summary>
public static class CustomFieldSubjects
{
	public static string CourtCaseNumber => "Court Case Number";

	public static string DocketNumber => "Docket Number";
}
