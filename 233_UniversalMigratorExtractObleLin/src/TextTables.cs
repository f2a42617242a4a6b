// The text of these tables is not in this repository: the column names and queries of the ObleLin
// reader (the query of each Location is its class's name), the table that unassigned custom field definitions stand under and the transaction type
// codes. Each constant gives its own name (the transaction type codes their class's too, so that
// they stay distinct as switch labels).

/// <summary>
/// Column names and queries of the bank account, chart of account and contact rows.
/// </summary>
internal static class __KeysResolver__
{
	/// <summary>
	/// __KeysResolver__ and Q come before any namespace block, so both live in the global
	/// namespace, and any code in the assembly names them without a using directive. Account_Name_
	/// holds "Account_Name_", trailing underscore included, so renaming a constant also changes the
	/// text every reader gets.
	/// </summary>
	public const string Account_Name_ = nameof(Account_Name_);
	public const string Account_Number_ = nameof(Account_Number_);
	/// <summary>
	/// As const fields these values are copied into each using site at compile time, and they can
	/// serve as case labels or attribute arguments, which static readonly fields could not.
	/// </summary>
	public const string BankAccount_Projection_ = nameof(BankAccount_Projection_);
	public const string Bank_Account_Type_ = nameof(Bank_Account_Type_);
	public const string Bank_Name_ = nameof(Bank_Name_);
	public const string Category_Account_Type_ = nameof(Category_Account_Type_);
	public const string ChartOfAccountCategory_Projection_ = nameof(ChartOfAccountCategory_Projection_);
	public const string ChartOfAccount_Projection_ = nameof(ChartOfAccount_Projection_);
	public const string Chart_Of_Account_Id_ = nameof(Chart_Of_Account_Id_);
	public const string Chart_Of_Account_Type_Id_ = nameof(Chart_Of_Account_Type_Id_);
	public const string Check_Book_Code_ = nameof(Check_Book_Code_);
	public const string ContactId_ = nameof(ContactId_);
	public const string Contact_Projection_ = nameof(Contact_Projection_);
	public const string Currency_Id_ = nameof(Currency_Id_);
	public const string Desc_ = nameof(Desc_);
	public const string Description_ = nameof(Description_);
	public const string Email_ = nameof(Email_);
	public const string Extension_ = nameof(Extension_);
	/// <summary>
	/// GLBA__ ends in two underscores and its text keeps both; a name compared against it with one
	/// underscore does not match.
	/// </summary>
	public const string GLBA__ = nameof(GLBA__);
	/// <summary>
	/// Id_ holds "Id_", not "Id", so it is a different string from FieldNames.Id and Sql.Vendor.Id,
	/// which both hold "Id"; Description_ likewise differs from FieldNames.Description.
	/// </summary>
	public const string Id_ = nameof(Id_);
	public const string Key_Field_Id_ = nameof(Key_Field_Id_);
	public const string Name_ = nameof(Name_);
	public const string Note_ = nameof(Note_);
	public const string Phone_ = nameof(Phone_);
	public const string Ref_Id_ = nameof(Ref_Id_);
	public const string Ref_Number_ = nameof(Ref_Number_);
	public const string State_Created_At_ = nameof(State_Created_At_);
	public const string State_Created_By_ = nameof(State_Created_By_);
	public const string State_Updated_At_ = nameof(State_Updated_At_);
	public const string State_Updated_By_ = nameof(State_Updated_By_);
	public const string Title_ = nameof(Title_);
}

/// <summary>
/// Column names of the invoice rows.
/// </summary>
internal static class Q
{
	/// <summary>
	/// Unlike __KeysResolver__'s constants, Q's carry no trailing underscore: Invoice_Id holds
	/// "Invoice_Id". All sixteen share the Invoice_ prefix.
	/// </summary>
	public const string Invoice_Created_At = nameof(Invoice_Created_At);
	public const string Invoice_Created_By_Login = nameof(Invoice_Created_By_Login);
	public const string Invoice_Date_Due = nameof(Invoice_Date_Due);
	public const string Invoice_Date_Issued = nameof(Invoice_Date_Issued);
	public const string Invoice_Date_Reversed = nameof(Invoice_Date_Reversed);
	public const string Invoice_Description = nameof(Invoice_Description);
	public const string Invoice_DisplayOrder = nameof(Invoice_DisplayOrder);
	public const string Invoice_Id = nameof(Invoice_Id);
	public const string Invoice_InvoiceNumber = nameof(Invoice_InvoiceNumber);
	public const string Invoice_InvoiceStatus = nameof(Invoice_InvoiceStatus);
	public const string Invoice_IsReversed = nameof(Invoice_IsReversed);
	public const string Invoice_KeyFieldId = nameof(Invoice_KeyFieldId);
	public const string Invoice_Total_Outstanding = nameof(Invoice_Total_Outstanding);
	public const string Invoice_Total_Override = nameof(Invoice_Total_Override);
	public const string Invoice_Updated_At = nameof(Invoice_Updated_At);
	public const string Invoice_Updated_By_Login = nameof(Invoice_Updated_By_Login);
}

namespace UniversalMigrator.Agents
{
	/// <summary>
	/// The table that custom field definitions of no known class stand under.
	/// </summary>
	internal static class HallPass
	{
		/// <summary>
		/// HallPass sits in UniversalMigrator.Agents, outside the ObleLin namespaces. Code in
		/// UniversalMigrator.Extract.ObleLin can still write Agents.HallPass.PacketTableName, since
		/// UniversalMigrator encloses both namespaces.
		/// </summary>
		public const string PacketTableName = nameof(PacketTableName);
	}
}

namespace ObleLin.Support.Helpers
{
	/// <summary>
	/// The transaction type codes of time, expense and draft entries.
	/// </summary>
	internal static class TimeEntry
	{
		/// <summary>
		/// An interpolated string whose parts are all constant strings is itself a constant, so
		/// this compiles as const and holds "TimeEntry.TransactionType". A part computed at run
		/// time would make the const declaration fail to compile.
		/// </summary>
		public const string TransactionType = $"{nameof(TimeEntry)}.{nameof(TransactionType)}";
	}

	internal static class ExpenseEntryBase
	{
		/// <summary>
		/// Holds "ExpenseEntryBase.TransactionType"; its own class name is the only part that sets
		/// it apart from the TimeEntry and DraftBase codes.
		/// </summary>
		public const string TransactionType = $"{nameof(ExpenseEntryBase)}.{nameof(TransactionType)}";
	}

	internal static class DraftBase
	{
		/// <summary>
		/// Holds "DraftBase.TransactionType"; renaming DraftBase changes this code too, because
		/// nameof(DraftBase) is part of the value.
		/// </summary>
		public const string TransactionType = $"{nameof(DraftBase)}.{nameof(TransactionType)}";
	}
}

namespace UniversalMigrator.Extract.ObleLin.Legacy
{
	/// <summary>
	/// Column names of the activity tag, activity template and address rows.
	/// </summary>
	internal static class Names
	{
		/// <summary>
		/// Reached as Names.Fields.Description and so on. The nesting keeps these apart from
		/// FieldNames.Description and LegacyColumns.apinvoice.Description, though all three hold
		/// the same text, "Description".
		/// </summary>
		internal static class Fields
		{
			public const string IDTagTaskCode = nameof(IDTagTaskCode);
			public const string IDTagCategory = nameof(IDTagCategory);
			public const string TaskCode = nameof(TaskCode);
			public const string Description = nameof(Description);
			public const string Date_Created = nameof(Date_Created);
			public const string Date_Inactivated = nameof(Date_Inactivated);
			public const string Date_Entered = nameof(Date_Entered);
			public const string User_Created = nameof(User_Created);
			public const string Last_Maintenance = nameof(Last_Maintenance);
			public const string User_Modified = nameof(User_Modified);
			public const string IDPresetActivityEntry = nameof(IDPresetActivityEntry);
			public const string PresetCode = nameof(PresetCode);
			public const string KeyField = nameof(KeyField);
			/// <summary>
			/// The street columns here run Street_1 to Street_6, where Sql.Vendor stops at
			/// Street_4.
			/// </summary>
			public const string AddressType = nameof(AddressType);
			public const string AttentionTo = nameof(AttentionTo);
			public const string Street_1 = nameof(Street_1);
			public const string Street_2 = nameof(Street_2);
			public const string Street_3 = nameof(Street_3);
			public const string Street_4 = nameof(Street_4);
			public const string Street_5 = nameof(Street_5);
			public const string Street_6 = nameof(Street_6);
			public const string City = nameof(City);
			public const string Region = nameof(Region);
			public const string Zip = nameof(Zip);
			public const string Country = nameof(Country);
			public const string IDTagActivityCode = nameof(IDTagActivityCode);
			public const string Code = nameof(Code);
		}
	}

	/// <summary>
	/// The queries of the activity tag, activity template and address rows: each converts to its
	/// text.
	/// </summary>
	internal static class Location
	{
		/// <summary>
		/// Query is abstract, so only the sealed subclasses below are ever instances. The
		/// conversion reads the runtime type, so an instance converts to its subclass's name, never
		/// to "Query".
		/// </summary>
		internal abstract class Query
		{
			/// <summary>
			/// Type.Name of a nested class is its simple name, without the outer classes: new
			/// Location.Address() converts to "Address", not "Location+Address". The name is read
			/// at run time, so the result is not a constant. Converting a null Query throws
			/// NullReferenceException, as GetType is called on it.
			/// </summary>
			public static implicit operator string(Query This) => This.GetType().Name;
		}

		/// <summary>
		/// Each subclass is empty, so its class name is all it supplies; renaming one changes the
		/// text it converts to.
		/// </summary>
		internal sealed class TagActivityTaskCode : Query;
		internal sealed class TagActivityCategory : Query;
		internal sealed class PresetActivityEntry : Query;
		internal sealed class Address : Query;
		internal sealed class TagActivityActivityCode : Query;
	}

	/// <summary>
	/// Table and column names of the rate class, rate class category and state rows.
	/// </summary>
	internal static class FieldNames
	{
		public const string Cateogry = nameof(Cateogry);
		public const string Id = nameof(Id);
		public const string RateCategoryID = nameof(RateCategoryID);
		public const string UserCategoryID = nameof(UserCategoryID);
		public const string KeyFieldId = nameof(KeyFieldId);
		public const string UserId = nameof(UserId);
		public const string ReferenceCode = nameof(ReferenceCode);
		public const string Description = nameof(Description);
		public const string Date_From = nameof(Date_From);
		public const string Date_Till = nameof(Date_Till);
		public const string HourlyRate = nameof(HourlyRate);
		public const string OfficeId = nameof(OfficeId);
		public const string DepartmentId = nameof(DepartmentId);
		public const string ProcessCodeId = nameof(ProcessCodeId);
		public const string TriggerCodeId = nameof(TriggerCodeId);
		public const string TaskCodeId = nameof(TaskCodeId);
		public const string TowId = nameof(TowId);
		public const string Notes = nameof(Notes);
		public const string Created_At = nameof(Created_At);
		public const string Created_By = nameof(Created_By);
		public const string Updated_At = nameof(Updated_At);
		public const string Updated_By = nameof(Updated_By);
		/// <summary>
		/// FieldNames mixes table and column names in one flat list. TableName and StateID hold
		/// "TableName" and "StateID" like any other entry, so nothing in a value marks it as a
		/// table.
		/// </summary>
		public const string TableName = nameof(TableName);
		public const string StateID = nameof(StateID);
	}

	/// <summary>
	/// Column names of the payable invoice and receivable payment rows.
	/// </summary>
	internal static class LegacyColumns
	{
		/// <summary>
		/// Both LegacyColumns and LegacyQueries nest classes named apinvoice and arpayment. Being
		/// nested, they do not clash, and callers choose by the outer name, as in
		/// LegacyColumns.apinvoice.Total.
		/// </summary>
		internal static class apinvoice
		{
			public const string sourceID = nameof(sourceID);
			public const string sortOrder = nameof(sortOrder);
			public const string InvoiceDate = nameof(InvoiceDate);
			public const string Date_Due = nameof(Date_Due);
			public const string VoucherTypeId = nameof(VoucherTypeId);
			public const string VendorId = nameof(VendorId);
			public const string VendorRemitToId = nameof(VendorRemitToId);
			public const string CheckRequestId = nameof(CheckRequestId);
			public const string TotalWithVoid = nameof(TotalWithVoid);
			public const string Total = nameof(Total);
			public const string Name = nameof(Name);
			public const string Description = nameof(Description);
			public const string PaymentMade = nameof(PaymentMade);
			/// <summary>
			/// dateRecorded, userRecorded and lastEditTime appear in apinvoice and arpayment with
			/// the same text, so a value alone does not say which class it came from.
			/// </summary>
			public const string dateRecorded = nameof(dateRecorded);
			public const string userRecorded = nameof(userRecorded);
			public const string lastEditTime = nameof(lastEditTime);
		}

		internal static class arpayment
		{
			public const string InvoiceId = nameof(InvoiceId);
			public const string KeyField = nameof(KeyField);
			public const string IsReversed = nameof(IsReversed);
			public const string PaymentDate = nameof(PaymentDate);
			public const string Amount = nameof(Amount);
			public const string originalKeyField = nameof(originalKeyField);
			public const string BankId = nameof(BankId);
			public const string entryType = nameof(entryType);
			public const string CheckNumber = nameof(CheckNumber);
			public const string ReferenceTo = nameof(ReferenceTo);
			public const string UseDepositFor = nameof(UseDepositFor);
			public const string dateRecorded = nameof(dateRecorded);
			public const string userRecorded = nameof(userRecorded);
			public const string lastEditTime = nameof(lastEditTime);
			public const string lastEditUser = nameof(lastEditUser);
		}
	}

	/// <summary>
	/// Queries of the payable invoice and receivable payment rows.
	/// </summary>
	internal static class LegacyQueries
	{
		internal static class apinvoice
		{
			/// <summary>
			/// LegacyQueries.apinvoice holds only this query text, while the apinvoice column names
			/// are in LegacyColumns.apinvoice.
			/// </summary>
			public const string ListQuery_Invoices = nameof(ListQuery_Invoices);
		}

		internal static class arpayment
		{
			public const string ListQuery_Payments = nameof(ListQuery_Payments);
		}
	}

	/// <summary>
	/// The query and the column names of the vendor rows.
	/// </summary>
	internal static class Sql
	{
		/// <summary>
		/// This Sql is UniversalMigrator.Extract.ObleLin.Legacy.Sql; the Sql class of the
		/// TrialWorks legacy namespace is a separate type with its own members.
		/// </summary>
		internal static class Vendor
		{
			public const string Id = nameof(Id);
			public const string IsActive = nameof(IsActive);
			public const string FullName = nameof(FullName);
			public const string ReferenceCode = nameof(ReferenceCode);
			public const string AttentionTo = nameof(AttentionTo);
			public const string Street_1 = nameof(Street_1);
			public const string Street_2 = nameof(Street_2);
			public const string Street_3 = nameof(Street_3);
			public const string Street_4 = nameof(Street_4);
			public const string City = nameof(City);
			public const string PostalCode = nameof(PostalCode);
			public const string Country = nameof(Country);
			public const string Phone = nameof(Phone);
			public const string Fax = nameof(Fax);
			public const string Custom_AccountNumber = nameof(Custom_AccountNumber);
			public const string Custom_FEIN = nameof(Custom_FEIN);
			public const string StateId = nameof(StateId);
			public const string Custom_VendorTypeId = nameof(Custom_VendorTypeId);
			public const string EmployeeId = nameof(EmployeeId);
			public const string KeyFieldId = nameof(KeyFieldId);
			public const string Custom_DiscountDays = nameof(Custom_DiscountDays);
			public const string Custom_PaymentDays = nameof(Custom_PaymentDays);
			public const string Custom_TaxReturnTypeId = nameof(Custom_TaxReturnTypeId);
			public const string Custom_CurrencyId = nameof(Custom_CurrencyId);
			public const string Custom_ToeId = nameof(Custom_ToeId);
			public const string Custom_Print1Check = nameof(Custom_Print1Check);
			public const string Custom_RemitToVendor = nameof(Custom_RemitToVendor);
			public const string Custom_EINUsed = nameof(Custom_EINUsed);
			public const string Custom_W9 = nameof(Custom_W9);
			public const string Custom_DiscountPercent = nameof(Custom_DiscountPercent);
			public const string Created_At = nameof(Created_At);
			public const string Created_By = nameof(Created_By);
			public const string Updated_At = nameof(Updated_At);
			public const string Updated_By = nameof(Updated_By);
			/// <summary>
			/// Query is a string constant holding "Query" and is unrelated to the class
			/// Location.Query; inside Sql.Vendor, the simple name Query finds this constant first.
			/// </summary>
			public const string Query = nameof(Query);
		}
	}
}
