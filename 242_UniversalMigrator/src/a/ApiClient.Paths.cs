// Stand-in for the hidden text table of ApiClient (the web page paths behind GetViewUri and the default
// redirect address): the original table is not in this repository, so every accessor returns string.Empty.
namespace UniversalMigrator.Connectivity.Lawmatics;

public partial class ApiClient
{
	public static string AppRedirectUri => string.Empty;

	private static string MattersPath => string.Empty;

	private static string MattersPathPart => string.Empty;

	private static string PipelinesPath => string.Empty;

	private static string PracticeAreasPath => string.Empty;

	private static string PracticeAreasPathPart => string.Empty;

	private static string ContactsPath => string.Empty;

	private static string ContactsPathPart => string.Empty;

	private static string CompaniesPath => string.Empty;

	private static string CompaniesPathPart => string.Empty;

	private static string NotesPath => string.Empty;

	private static string NotesPathPart => string.Empty;

	private static string TimeActivitiesPath => string.Empty;

	private static string TimeActivitiesPathPart => string.Empty;

	private static string ExpenseActivitiesPath => string.Empty;

	private static string ExpenseActivitiesPathPart => string.Empty;

	private static string InvoicesPath => string.Empty;

	private static string InvoicesPathPart => string.Empty;

	private static string EventsPath => string.Empty;

	private static string EventsPathPart => string.Empty;

	private static string TaskEntriesPath => string.Empty;

	private static string TaskEntriesPathPart => string.Empty;

	private static string UsersPath => string.Empty;

	private static string UsersPathPart => string.Empty;

	private static string TagsPath => string.Empty;
}
