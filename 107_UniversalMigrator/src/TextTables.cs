// The text of these tables is not in this repository: the service's paths, the names of its query
// values and the names of its customer regions. Each constant gives its own name (a region, the
// name of its entry).

namespace UniversalMigrator.Connectivity.LeanLaw;

internal static class Quotes
{
	public const string FeeActivityTemplates = nameof(FeeActivityTemplates);
	public const string Invoices = nameof(Invoices);
	public const string Matter = nameof(Matter);
	public const string Matters = nameof(Matters);
	public const string Me = nameof(Me);
	public const string PracticeAreas = nameof(PracticeAreas);
	public const string TextSnippets = nameof(TextSnippets);
	public const string TimeActivities = nameof(TimeActivities);
	public const string TrustAccounts = nameof(TrustAccounts);
	public const string Users = nameof(Users);
}

internal static class Queries
{
	public const string Last = nameof(Last);
	public const string New = nameof(New);
	public const string Null = nameof(Null);
	public const string Page = nameof(Page);
	public const string PageSize = nameof(PageSize);
	public const string Status = nameof(Status);
}

internal static class Customer
{
	internal static class None
	{
		public const string Name = nameof(None);
	}

	internal static class NA
	{
		public const string Name = nameof(NA);
	}
}
