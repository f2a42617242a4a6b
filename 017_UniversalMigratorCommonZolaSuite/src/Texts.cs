// The texts of these tables are not in this repository: each constant gives its own name.
// (The sign-in page and its cookie names, the related-table names of invoice items, the names of
// the export archive's entries and of its diagnostic copy.)

namespace UniversalMigrator.Common.ZolaSuite.Agents
{
	/// <summary>
	/// Names of the tables that an invoice item's related entry can come from.
	/// </summary>
	internal static class Tables
	{
		public const string CheckTable = nameof(CheckTable);
		public const string ExpenseTable = nameof(ExpenseTable);
		public const string FeeTable = nameof(FeeTable);
		public const string TimeActivityTable = nameof(TimeActivityTable);
	}

	/// <summary>
	/// Names of the entries of the export archive.
	/// </summary>
	internal static class ExportApiClient
	{
		public const string ExportInvoiceCommand = nameof(ExportInvoiceCommand);
	}

	internal static class ExportClient
	{
		internal static class Extensions
		{
			public const string ZIPArchive = nameof(ZIPArchive);
		}
	}

	/// <summary>
	/// Names of the diagnostic copies of service answers.
	/// </summary>
	internal static class DiagnosticResponse
	{
		public const string ZIPArchive = nameof(ZIPArchive);
	}
}

namespace ConceptAPI.Constants.API.HTTP.API
{
	/// <summary>
	/// The sign-in page (joined before a shard's host name) and the cookies that show a signed-in
	/// session.
	/// </summary>
	internal static class Authentication
	{
		public const string Web = nameof(Web);
		public const string CookieString = nameof(CookieString);
		public const string UserCookieString = nameof(UserCookieString);
	}
}
