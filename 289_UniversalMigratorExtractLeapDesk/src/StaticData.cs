/*
 * Holds fixed name strings for GL categories and for contact and matter custom field definitions,
 * grouped by nested static classes so callers reach each name by its path. Each property is
 * get-only with an initializer, so its value is set once and never reassigned.
 */
namespace UniversalMigrator.Extract.LeapDesktop.Agents;

internal static class StaticData
{
	/// <summary>
	/// These GL category names are written entirely in lower case.
	/// </summary>
	internal static class GlCategoryNames
	{
		public static string TrustAccounts { get; } = "itrustaccounts";
		public static string RetainedTrustFunds { get; } = "iretainedtrustfunds";
		public static string InterestBearingAccounts { get; } = "iinterestbearingaccounts";
		public static string PaymentsAndDebtors { get; } = "ipaymentsanddebtors";
	}
	
	internal static class CustomFieldDefinitionNames
	{
		/// <summary>
		/// Contact and matter names keep mixed case, unlike the GL names, so a case-sensitive
		/// comparison must match them exactly.
		/// </summary>
		internal static class Contact
		{
			public static string Australia_CompanyNumber_Type { get; } = "iAustralia_CompanyNumber_Type";
			public static string IrdNumber { get; } = "iIrdNumber";
			public static string MsdClientNumber { get; } = "iMsdClientNumber";
			public static string SpecialNeeds { get; } = "iSpecialNeeds";
		}
		
		internal static class Matter
		{
			public static string BillingCategory { get; } = "iBillingCategory";
			public static string ReportingGroup { get; } = "iReportingGroup";
			public static string MinimumTrustBalance { get; } = "iMinimumTrustBalance";
			public static string Type { get; } = "iType";
			public static string Category { get; } = "iCategory";
		}
	}
}
