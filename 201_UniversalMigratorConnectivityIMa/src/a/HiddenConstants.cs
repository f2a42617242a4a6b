// Stand-in for the hidden text that the error codes (ErrorJsons) and the custom field names (Customs)
// read by name alone: the original table is not in this repository, so every accessor returns
// string.Empty.
namespace UniversalMigrator.Connectivity.IManageWork;

public static partial class ErrorJsons
{
	private static string ACCESS_DENIED => string.Empty;

	private static string NEW_REPO_ACCESS_ERROR_MSG => string.Empty;

	private static string NEW_REPO_OTHER_ERROR_MSG => string.Empty;
}

public static partial class Customs
{
	private static string baw => string.Empty;

	private static string avb => string.Empty;
}
