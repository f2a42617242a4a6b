// The table, column and query names of the LorraVex database and the marker texts that the records
// and agents use: their text is not in this repository, so each name gives its own.
namespace UniversalMigrator.Extract.LorraVex
{

/// <summary>
/// The texts match their upper-case identifiers letter for letter, so CREATED_AT here and
/// Created_At in Names.Columns are different strings under an ordinal, case-sensitive comparison.
/// </summary>
internal static class Constants
{
	public const string AUDIT_USER = nameof(AUDIT_USER);
	public const string BILL_TO = nameof(BILL_TO);
	public const string CAMPAIGN = nameof(CAMPAIGN);
	public const string CASE_NAME = nameof(CASE_NAME);
	/// <summary>
	/// CASE_NO_ALT1 and CASE_NO_ALT2 both begin with the text of CASE_NO, so a prefix test for
	/// CASE_NO matches all three.
	/// </summary>
	public const string CASE_NO = nameof(CASE_NO);
	public const string CASE_NO_ALT1 = nameof(CASE_NO_ALT1);
	public const string CASE_NO_ALT2 = nameof(CASE_NO_ALT2);
	public const string CLASS = nameof(CLASS);
	public const string CLOSED_AT = nameof(CLOSED_AT);
	public const string COURT_CASE_CAPTION = nameof(COURT_CASE_CAPTION);
	public const string COURT_CASE_NO = nameof(COURT_CASE_NO);
	public const string COURT_ID = nameof(COURT_ID);
	public const string CREATED_AT = nameof(CREATED_AT);
	/// <summary>
	/// DEFAULT_AUDIT_USER ends with the whole text of AUDIT_USER, so a suffix or contains test for
	/// AUDIT_USER also matches it.
	/// </summary>
	public const string DEFAULT_AUDIT_USER = nameof(DEFAULT_AUDIT_USER);
	public const string DESCRIPTION = nameof(DESCRIPTION);
	public const string ID = nameof(ID);
	public const string INCIDENT_DATE = nameof(INCIDENT_DATE);
	public const string INTAKE_BY = nameof(INTAKE_BY);
	public const string INTAKE_COMM = nameof(INTAKE_COMM);
	public const string INTAKE_DATE = nameof(INTAKE_DATE);
	public const string IS_ARCHIVED = nameof(IS_ARCHIVED);
	public const string IS_CLOSED = nameof(IS_CLOSED);
	public const string IS_DELETED = nameof(IS_DELETED);
	public const string IS_OPEN = nameof(IS_OPEN);
	public const string JUDGE_ID = nameof(JUDGE_ID);
	public const string LIMITATION_DATE = nameof(LIMITATION_DATE);
	/// <summary>
	/// The two table-name constants sit in alphabetical order among the column names; like their
	/// identifiers, their texts end in TABLE_NAME.
	/// </summary>
	public const string MATTER_CATEGORY_TABLE_NAME = nameof(MATTER_CATEGORY_TABLE_NAME);
	public const string MATTER_TABLE_NAME = nameof(MATTER_TABLE_NAME);
	public const string NOTE = nameof(NOTE);
	public const string OPENED_AT = nameof(OPENED_AT);
	public const string PRACTICE_AREA = nameof(PRACTICE_AREA);
	public const string REASSIGN_DATE = nameof(REASSIGN_DATE);
	public const string REFERRED_BY = nameof(REFERRED_BY);
	public const string REFERRED_TO = nameof(REFERRED_TO);
	public const string SOURCE = nameof(SOURCE);
	public const string STAGE = nameof(STAGE);
	public const string SUBJECT = nameof(SUBJECT);
	public const string UPDATED_AT = nameof(UPDATED_AT);
}

/// <summary>
/// Names keeps column names and table names in separate nested classes, so a use site reads
/// Names.Columns.Subject or Names.Tables.DateLabels. nameof takes only the last identifier, so
/// neither path appears in the text.
/// </summary>
internal static class Names
{
	internal static class Columns
	{
		public const string City = nameof(City);
		public const string Company = nameof(Company);
		public const string ContactId = nameof(ContactId);
		public const string ContactPhoneAddressTypeId = nameof(ContactPhoneAddressTypeId);
		public const string ContactPostalAddressTypeId = nameof(ContactPostalAddressTypeId);
		public const string Country = nameof(Country);
		public const string County = nameof(County);
		public const string Created_At = nameof(Created_At);
		public const string Created_By_StaffId = nameof(Created_By_StaffId);
		public const string DisplayOrder = nameof(DisplayOrder);
		public const string Extension = nameof(Extension);
		public const string IsActive = nameof(IsActive);
		public const string IsDefault = nameof(IsDefault);
		public const string Number = nameof(Number);
		public const string PostalCode = nameof(PostalCode);
		public const string Region = nameof(Region);
		public const string Salutation = nameof(Salutation);
		public const string Street1 = nameof(Street1);
		public const string Street2 = nameof(Street2);
		/// <summary>
		/// Subject here holds Subject, while Constants.SUBJECT holds SUBJECT; the two are not
		/// interchangeable where case matters.
		/// </summary>
		public const string Subject = nameof(Subject);
		public const string Updated_At = nameof(Updated_At);
		public const string Updated_By_StaffId = nameof(Updated_By_StaffId);
	}

	internal static class Tables
	{
		public const string DateLabels = nameof(DateLabels);
		public const string DocumentCategories = nameof(DocumentCategories);
	}
}

/// <summary>
/// Going by the code, StartParentheses holds the sixteen letters StartParentheses and
/// EndParentheses the fourteen letters EndParentheses, not bracket characters, so any split or trim
/// on them looks for those words.
/// </summary>
internal static class MagicString
{
	public const string EndParentheses = nameof(EndParentheses);
	public const string StartParentheses = nameof(StartParentheses);
	public const string Unknown = nameof(Unknown);
}

internal static class Scripts
{
	/// <summary>
	/// The text keeps the leading underscore: _Root_1 is seven characters.
	/// </summary>
	public const string _Root_1 = nameof(_Root_1);
}
}

namespace UniversalMigrator.Extract.LorraVex.Legacy
{
	partial record MatterValue
	{
		/// <summary>
		/// TableDefinition is nested inside the partial record, so it is reached as
		/// MatterValue.TableDefinition. The Legacy namespace here is a second namespace block in
		/// this file, and a file-scoped namespace could not hold both.
		/// </summary>
		internal static class TableDefinition
		{
			public const string Column_Amount_Due = nameof(Column_Amount_Due);
			public const string Column_Amount_Reduction = nameof(Column_Amount_Reduction);
			public const string Column_Amount_Total = nameof(Column_Amount_Total);
			public const string Column_BillToNameId = nameof(Column_BillToNameId);
			public const string Column_Date_From = nameof(Column_Date_From);
			public const string Column_Date_Till = nameof(Column_Date_Till);
			public const string Column_Description = nameof(Column_Description);
			public const string Column_DisplayOrder = nameof(Column_DisplayOrder);
			/// <summary>
			/// nameof keeps only the simple name, so Column_Id and Query hold the same text in all
			/// four TableDefinition classes; only the enclosing record tells them apart.
			/// </summary>
			public const string Column_Id = nameof(Column_Id);
			public const string Column_MatterId = nameof(Column_MatterId);
			public const string Column_MatterValueCodeId = nameof(Column_MatterValueCodeId);
			public const string Column_NameId = nameof(Column_NameId);
			public const string Column_NoCharge = nameof(Column_NoCharge);
			public const string Column_PartyId = nameof(Column_PartyId);
			public const string Query = nameof(Query);
		}
	}

	partial record MatterValueCode
	{
		internal static class TableDefinition
		{
			/// <summary>
			/// Column_IsActive differs in both case and prefix from Names.Columns.IsActive, so the
			/// two texts never compare equal.
			/// </summary>
			public const string Column_Id = nameof(Column_Id);
			public const string Column_IsActive = nameof(Column_IsActive);
			public const string Column_ReferenceCode = nameof(Column_ReferenceCode);
			public const string Column_Subject = nameof(Column_Subject);
			public const string Column_Type = nameof(Column_Type);
			public const string Query = nameof(Query);
		}
	}

	partial record MatterValueNote
	{
		internal static class TableDefinition
		{
			public const string Column_CreatedByStaffId = nameof(Column_CreatedByStaffId);
			/// <summary>
			/// Mixed styles are kept as written: Column_CreatedByStaffId has one underscore and
			/// Column_Created_At_Local has three, and each text matches its identifier exactly.
			/// </summary>
			public const string Column_Created_At_Local = nameof(Column_Created_At_Local);
			public const string Column_Date = nameof(Column_Date);
			public const string Column_Description = nameof(Column_Description);
			public const string Column_Id = nameof(Column_Id);
			public const string Column_MatterValueId = nameof(Column_MatterValueId);
			public const string Column_StaffId = nameof(Column_StaffId);
			public const string Column_Time = nameof(Column_Time);
			public const string Column_Topic = nameof(Column_Topic);
			public const string Column_UpdatedByStaffId = nameof(Column_UpdatedByStaffId);
			public const string Column_Updated_At_Local = nameof(Column_Updated_At_Local);
			public const string Query = nameof(Query);
		}
	}

	partial record MatterValuePayment
	{
		internal static class TableDefinition
		{
			/// <summary>
			/// This class declares only Column_Id, Column_MatterValueId and Query; its
			/// Column_MatterValueId has the same text as the constant of that name in
			/// MatterValueNote.
			/// </summary>
			public const string Column_Id = nameof(Column_Id);
			public const string Column_MatterValueId = nameof(Column_MatterValueId);
			public const string Query = nameof(Query);
		}
	}
}
