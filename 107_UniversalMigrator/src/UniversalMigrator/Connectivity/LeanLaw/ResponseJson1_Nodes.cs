/*
 * String constants that pair entity kinds with names used by two response variants. "Charges" and
 * "Accounts" occur in both classes for different entities, so which class is used decides the
 * meaning.
 */
namespace UniversalMigrator.Connectivity.LeanLaw;

public static class ResponseJson1Nodes
{
	public const string ContactSummaries = "Clients";
	public const string ExpenseActivities = "Expenses";
	public const string FeeActivities = "Charges";
	public const string Invoices = "Invoices";
	public const string PracticeAreas = "MatterTags";
	public const string TextSnippets = "Tasks";
	public const string TimeActivities = "Entries";
	public const string Users = "Accounts";
}

public static class ResponseJson2Nodes
{
	public const string FeeActivityTemplates = "Charges";
	public const string TrustAccounts = "Accounts";
}
