// The text of this table is not in this repository: the query and the column names of the Galvinor
// client record. Each constant gives its own name.
namespace UniversalMigrator.Extract.Galvinor.Legacy;

/// <summary>
/// Each constant is its own name through nameof, so its value is the identifier text; for example,
/// Street_1 holds "Street_1". Parser in Client passes these constants as the column names to read.
/// </summary>
internal static class ClientTexts
{
	/// <summary>
	/// Renaming a constant also changes its value, so renaming Id to Key would make Parser look up
	/// a column named Key. The constant names match the Client property names one to one.
	/// </summary>
	public const string Id = nameof(Id);
	public const string ReferenceCode = nameof(ReferenceCode);
	public const string FullName = nameof(FullName);
	public const string IsActive = nameof(IsActive);
	public const string Street_1 = nameof(Street_1);
	public const string Street_2 = nameof(Street_2);
	public const string Street_3 = nameof(Street_3);
	public const string Street_4 = nameof(Street_4);
	/// <summary>
	/// Const strings are fixed at compile time, so Client's calls carry the text itself and no
	/// lookup happens at run time.
	/// </summary>
	public const string Phone_Business = nameof(Phone_Business);
	public const string Phone_Home = nameof(Phone_Home);
	public const string Phone_Mobile = nameof(Phone_Mobile);
	public const string Phone_Fax = nameof(Phone_Fax);
	/// <summary>
	/// The Custom_Contact_ prefix is part of each value too, since nameof takes the whole
	/// identifier.
	/// </summary>
	public const string Custom_Contact_Email = nameof(Custom_Contact_Email);
	public const string Custom_Contact_Originating_Attorney = nameof(Custom_Contact_Originating_Attorney);
	public const string Custom_Contact_ReferredBy = nameof(Custom_Contact_ReferredBy);
	public const string Custom_Contact_ClientType = nameof(Custom_Contact_ClientType);
	public const string Custom_Contact_ClientGroup = nameof(Custom_Contact_ClientGroup);
	public const string Custom_Contact_Department = nameof(Custom_Contact_Department);
	public const string Custom_Contact_Location = nameof(Custom_Contact_Location);
	public const string Custom_Contact_ContactPerson = nameof(Custom_Contact_ContactPerson);
	public const string Custom_Contact_AltId = nameof(Custom_Contact_AltId);
	public const string Custom_Contact_FeeArrangement_Unknown = nameof(Custom_Contact_FeeArrangement_Unknown);
	/// <summary>
	/// Integer, decimal and date columns are named the same way as the text ones; which parser
	/// reads each one is chosen in Client, not here.
	/// </summary>
	public const string Custom_Contact_BillThreshold_BillAfterDays = nameof(Custom_Contact_BillThreshold_BillAfterDays);
	public const string Custom_Contact_BillingInterval = nameof(Custom_Contact_BillingInterval);
	public const string Custom_Contact_CaseRate = nameof(Custom_Contact_CaseRate);
	public const string Custom_Contact_PromptPaymentDays = nameof(Custom_Contact_PromptPaymentDays);
	public const string Custom_Contact_RateSchedule = nameof(Custom_Contact_RateSchedule);
	public const string Custom_Contact_ThresholdDays = nameof(Custom_Contact_ThresholdDays);
	public const string Custom_Contact_CeilingOnFees = nameof(Custom_Contact_CeilingOnFees);
	public const string Custom_Contact_DiscountOnFees = nameof(Custom_Contact_DiscountOnFees);
	public const string Custom_Contact_InstallmentPaymentAmount = nameof(Custom_Contact_InstallmentPaymentAmount);
	public const string Custom_Contact_MinimumRetainerBalance = nameof(Custom_Contact_MinimumRetainerBalance);
	public const string Custom_Contact_PromptPaymentDiscountPercent = nameof(Custom_Contact_PromptPaymentDiscountPercent);
	public const string Custom_Contact_RateOrAmount = nameof(Custom_Contact_RateOrAmount);
	public const string Custom_Contact_ReplenishmentAmount = nameof(Custom_Contact_ReplenishmentAmount);
	public const string Custom_Contact_TaxCeiling = nameof(Custom_Contact_TaxCeiling);
	public const string Custom_Contact_Threshold_Amount = nameof(Custom_Contact_Threshold_Amount);
	public const string Custom_Contact_NextBillDate = nameof(Custom_Contact_NextBillDate);
	/// <summary>
	/// Query is the one constant that names no column: Client.ListAsync passes it to
	/// LegacyParser.ListAsync as the query to run.
	/// </summary>
	public const string Query = nameof(Query);
}
