// The text of these tables is not in this repository: the column names, query texts, display keys,
// table ids, id texts and messages of the FilePro reader. Each constant or method gives its own name.
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.FilePro.Legacy
{
	/// <summary>
	/// The names are kept in ordinal order, with uppercase letters before lowercase and a shorter
	/// prefix first, which is why VarChar143 comes before VarChar23 and the isPerson group comes
	/// last.
	/// </summary>
	internal static class В
	{
		public const string Accountant = nameof(Accountant);
		public const string Acct_Name = nameof(Acct_Name);
		public const string BSB_Number = nameof(BSB_Number);
		public const string BirthDate = nameof(BirthDate);
		public const string BirthPlace = nameof(BirthPlace);
		public const string BusinessKitMade = nameof(BusinessKitMade);
		public const string ClientABN = nameof(ClientABN);
		public const string ClientACN = nameof(ClientACN);
		public const string ClientBank_AccountName = nameof(ClientBank_AccountName);
		public const string ClientBank_AccountNo = nameof(ClientBank_AccountNo);
		public const string ClientBank_BSB_No = nameof(ClientBank_BSB_No);
		public const string ClientBank_IsABA = nameof(ClientBank_IsABA);
		public const string ClientOccupationSector = nameof(ClientOccupationSector);
		public const string ClientTFN = nameof(ClientTFN);
		public const string CreditOK = nameof(CreditOK);
		public const string DX = nameof(DX);
		public const string DateEntered = nameof(DateEntered);
		public const string DeathDate = nameof(DeathDate);
		public const string DeathPlace = nameof(DeathPlace);
		public const string DirectorsID = nameof(DirectorsID);
		public const string DomicileBankName = nameof(DomicileBankName);
		public const string Email = nameof(Email);
		public const string Employer = nameof(Employer);
		public const string EmploymentCode = nameof(EmploymentCode);
		public const string Fax = nameof(Fax);
		public const string Gender = nameof(Gender);
		public const string IDCarriedOut = nameof(IDCarriedOut);
		public const string Insurer = nameof(Insurer);
		public const string InsurerName = nameof(InsurerName);
		public const string IntroducedDate = nameof(IntroducedDate);
		public const string Introducer = nameof(Introducer);
		public const string LawyerCode = nameof(LawyerCode);
		public const string Linked_Relation = nameof(Linked_Relation);
		public const string Name = nameof(Name);
		public const string NotepadText = nameof(NotepadText);
		public const string OccCode = nameof(OccCode);
		public const string Occupation = nameof(Occupation);
		public const string PacketDate = nameof(PacketDate);
		public const string PacketNumber = nameof(PacketNumber);
		public const string PaymentNotes = nameof(PaymentNotes);
		public const string Phone = nameof(Phone);
		public const string PoADate = nameof(PoADate);
		public const string PoALocation = nameof(PoALocation);
		public const string PrefixContacts = nameof(PrefixContacts);
		public const string RecordID = nameof(RecordID);
		public const string ReferenceCode = nameof(ReferenceCode);
		public const string ReferredBy = nameof(ReferredBy);
		public const string RegisterPrefix = nameof(RegisterPrefix);
		public const string RelatedRecordID = nameof(RelatedRecordID);
		public const string Spouse = nameof(Spouse);
		public const string SpouseDOB = nameof(SpouseDOB);
		public const string SpouseInterests = nameof(SpouseInterests);
		public const string SpouseOccupation = nameof(SpouseOccupation);
		public const string SpouseTaxNo = nameof(SpouseTaxNo);
		/// <summary>
		/// Spouse_PoADate sorts after SpouseTaxNo because the underscore's code point is above
		/// every uppercase letter.
		/// </summary>
		public const string Spouse_PoADate = nameof(Spouse_PoADate);
		public const string VarChar11 = nameof(VarChar11);
		public const string VarChar143 = nameof(VarChar143);
		public const string VarChar23 = nameof(VarChar23);
		/// <summary>
		/// VarChar3 sorts after VarChar23 and before VarChar31 because the order compares
		/// characters, not numbers.
		/// </summary>
		public const string VarChar3 = nameof(VarChar3);
		public const string VarChar31 = nameof(VarChar31);
		public const string VarChar32 = nameof(VarChar32);
		public const string VarChar33 = nameof(VarChar33);
		public const string VarChar34 = nameof(VarChar34);
		public const string VarChar4 = nameof(VarChar4);
		public const string VarChar5 = nameof(VarChar5);
		public const string VarChar6 = nameof(VarChar6);
		public const string VarChar7 = nameof(VarChar7);
		public const string VarChar8 = nameof(VarChar8);
		public const string WantsNewsLetter = nameof(WantsNewsLetter);
		public const string WillDate = nameof(WillDate);
		public const string WillLocation = nameof(WillLocation);
		/// <summary>
		/// Lowercase initials sort after all uppercase ones, so this group closes the class;
		/// isPerson precedes its underscored variants because it is their shorter prefix.
		/// </summary>
		public const string isPerson = nameof(isPerson);
		public const string isPerson_FirstTwoNames = nameof(isPerson_FirstTwoNames);
		public const string isPerson_Label = nameof(isPerson_Label);
		public const string isPerson_Surname = nameof(isPerson_Surname);
		public const string isPerson_ThirdNames = nameof(isPerson_ThirdNames);
		public const string isPerson_Title = nameof(isPerson_Title);
	}

	/// <summary>
	/// Also in ordinal order: IS_REVERSED follows ISSUED_AT and MATTER_ID follows MATTERS because
	/// the underscore ranks above the letter S.
	/// </summary>
	internal static class Lexemma
	{
		/// <summary>
		/// AMOUNT and AMOUNT_BALANCE_OUTSTANDING are distinct values, but the first is a prefix of
		/// the second, so a prefix match on "AMOUNT" would hit both.
		/// </summary>
		public const string AMOUNT = nameof(AMOUNT);
		public const string AMOUNT_BALANCE_OUTSTANDING = nameof(AMOUNT_BALANCE_OUTSTANDING);
		public const string CREATED_AT = nameof(CREATED_AT);
		public const string CREDIT_NOTE_FOR_INVOICE_ID = nameof(CREDIT_NOTE_FOR_INVOICE_ID);
		public const string DESCRIPTION = nameof(DESCRIPTION);
		public const string DUE_AT = nameof(DUE_AT);
		public const string INVOICE_ID = nameof(INVOICE_ID);
		public const string ISSUED_AT = nameof(ISSUED_AT);
		public const string IS_REVERSED = nameof(IS_REVERSED);
		public const string MATTERS = nameof(MATTERS);
		public const string MATTER_ID = nameof(MATTER_ID);
		public const string REFERENCE_CODE = nameof(REFERENCE_CODE);
		public const string TAX = nameof(TAX);
		public const string TAX_BALANCE_OUTSTANDING = nameof(TAX_BALANCE_OUTSTANDING);
	}

	/// <summary>
	/// Values carry no table prefix; Expense_Entry and General exist only to group the names in
	/// code.
	/// </summary>
	internal static class Fields
	{
		/// <summary>
		/// Strings.ExpenseEntry below is a different class with different values, "AmountKey" there
		/// against "Amount" here.
		/// </summary>
		public static class Expense_Entry
		{
			public const string Amount = nameof(Amount);
			public const string Billed = nameof(Billed);
			public const string Display_Order = nameof(Display_Order);
			public const string Id = nameof(Id);
			public const string Invoice_No = nameof(Invoice_No);
			public const string Process_Date = nameof(Process_Date);
			public const string Qty = nameof(Qty);
			public const string Ref_Code = nameof(Ref_Code);
			public const string Reversed = nameof(Reversed);
			public const string Template_Amount = nameof(Template_Amount);
			public const string Template_Cost_Account = nameof(Template_Cost_Account);
			/// <summary>
			/// Template_ID keeps the uppercase ID that Id above does not have, and the value
			/// follows that spelling exactly: "Template_ID".
			/// </summary>
			public const string Template_ID = nameof(Template_ID);
			public const string Template_Subject = nameof(Template_Subject);
			public const string Template_TaxCode = nameof(Template_TaxCode);
			public const string Trans_Date = nameof(Trans_Date);
			public const string Trans_Type = nameof(Trans_Type);
			public const string Write_Off = nameof(Write_Off);
		}
		public static class General
		{
			public const string Active = nameof(Active);
			public const string Description = nameof(Description);
			/// <summary>
			/// The suffix is part of the value: "Matter_ID_string".
			/// </summary>
			public const string Matter_ID_string = nameof(Matter_ID_string);
		}
	}

	internal static class Strings
	{
		public static class Common
		{
			/// <summary>
			/// Keys shared across record kinds sit here, and code elsewhere writes them in full,
			/// such as Strings.Common.IdKey.
			/// </summary>
			public const string CreatedAtKey = nameof(CreatedAtKey);
			public const string DataKey = nameof(DataKey);
			public const string DisplayClassEnd = nameof(DisplayClassEnd);
			public const string DisplayPreviousMember = nameof(DisplayPreviousMember);
			public const string IdKey = nameof(IdKey);
			public const string IsActiveKey = nameof(IsActiveKey);
			public const string SubjectKey = nameof(SubjectKey);
		}
		public static class ExpenseEntry
		{
			public const string AmountKey = nameof(AmountKey);
			public const string DisplayOrderKey = nameof(DisplayOrderKey);
			public const string ExpenseEntryTemplateIdKey = nameof(ExpenseEntryTemplateIdKey);
			public const string InvoiceIdKey = nameof(InvoiceIdKey);
			public const string IsBilledKey = nameof(IsBilledKey);
			public const string IsReversedKey = nameof(IsReversedKey);
			public const string IsWriteOffKey = nameof(IsWriteOffKey);
			public const string ProcessDateKey = nameof(ProcessDateKey);
			public const string QuantityKey = nameof(QuantityKey);
			public const string ReferenceCodeKey = nameof(ReferenceCodeKey);
			/// <summary>
			/// ResultHeader and Statement equal the same-named members of ExpenseEntryTemplate,
			/// "ResultHeader" and "Statement", so any lookup keyed by these values cannot tell the
			/// two kinds apart.
			/// </summary>
			public const string ResultHeader = nameof(ResultHeader);
			public const string Statement = nameof(Statement);
			public const string TransDateKey = nameof(TransDateKey);
			public const string TransactionTypeKey = nameof(TransactionTypeKey);
		}
		public static class ExpenseEntryTemplate
		{
			public const string CostAccountKey = nameof(CostAccountKey);
			public const string ResultHeader = nameof(ResultHeader);
			public const string Statement = nameof(Statement);
			public const string TaxCodeKey = nameof(TaxCodeKey);
		}
		/// <summary>
		/// Callers write the full path Strings.SQL.Legacy.FilePro.List; the nested classes only
		/// group the method.
		/// </summary>
		public static class SQL
		{
			public static class Legacy
			{
				public static class FilePro
				{
					/// <summary>
					/// params lets callers pass any number of values; with none, Values is an empty
					/// array, while a single null argument binds as a null array rather than as an
					/// array holding null.
					/// </summary>
					public static string List(params object?[] Values) => nameof(List);
				}
			}
		}
	}

	internal partial record TaskEntry
	{
		/// <summary>
		/// Private to TaskEntry, as the TimeEntry constants below are to TimeEntry, so each
		/// record's LEGACY_SELECT is its own member; both equal "LEGACY_SELECT" and neither clashes
		/// with the other.
		/// </summary>
		private const string LEGACY_SELECT = nameof(LEGACY_SELECT);
		private const string TASK_TABLE = nameof(TASK_TABLE);
		private const string TASK_ID = nameof(TASK_ID);
		private const string TASK_MATTER = nameof(TASK_MATTER);
		private const string TASK_USREID = nameof(TASK_USREID);
		private const string TASK_CONTACT = nameof(TASK_CONTACT);
		private const string TASK_DESCRIPTION = nameof(TASK_DESCRIPTION);
		private const string TASK_STAGE = nameof(TASK_STAGE);
		private const string TASK_PRIORITY = nameof(TASK_PRIORITY);
		private const string TASK_COMPLETE = nameof(TASK_COMPLETE);
		private const string TASK_DUEDATE = nameof(TASK_DUEDATE);
		private const string TASK_STARTED = nameof(TASK_STARTED);
		private const string TASK_COMPLETED = nameof(TASK_COMPLETED);
		private const string TASK_REMINDER_DATE = nameof(TASK_REMINDER_DATE);
		private const string TASK_REMINDER_TIME = nameof(TASK_REMINDER_TIME);
	}

	internal partial record TimeEntry
	{
		private const string LEGACY_SELECT = nameof(LEGACY_SELECT);
		/// <summary>
		/// LEGACY_SELECT leads, and the TIME_ constants after it are in ordinal order, so
		/// TIME_TABLE precedes TIME_TEMPLATE_ID.
		/// </summary>
		private const string TIME_ACCOUNTID = nameof(TIME_ACCOUNTID);
		private const string TIME_ADDEDON = nameof(TIME_ADDEDON);
		private const string TIME_AMOUNT = nameof(TIME_AMOUNT);
		private const string TIME_COST = nameof(TIME_COST);
		private const string TIME_DATETIME = nameof(TIME_DATETIME);
		private const string TIME_ID = nameof(TIME_ID);
		private const string TIME_INVOICE = nameof(TIME_INVOICE);
		private const string TIME_INVOICED = nameof(TIME_INVOICED);
		private const string TIME_MIN = nameof(TIME_MIN);
		private const string TIME_NARRATION = nameof(TIME_NARRATION);
		private const string TIME_ORDER = nameof(TIME_ORDER);
		private const string TIME_PER_HOUR = nameof(TIME_PER_HOUR);
		private const string TIME_REVERSED = nameof(TIME_REVERSED);
		private const string TIME_STAFFID = nameof(TIME_STAFFID);
		private const string TIME_TABLE = nameof(TIME_TABLE);
		private const string TIME_TEMPLATE_ID = nameof(TIME_TEMPLATE_ID);
		private const string TIME_WRITE_OFF = nameof(TIME_WRITE_OFF);
	}
}

namespace UniversalMigrator.Extract.FilePro.Agents
{
	internal abstract partial class Agent<TData, TOptions>
	{
		/// <summary>
		/// These are static properties rather than consts, so each call returns the same name;
		/// unlike a const, a property cannot stand where C# needs a constant, such as a case label
		/// or an attribute argument.
		/// </summary>
		protected static string NoMatterId => nameof(NoMatterId);
		protected static string Custom_Contact_Mvfs_Prefix => nameof(Custom_Contact_Mvfs_Prefix);
		/// <summary>
		/// The trailing underscore is part of the value, "Migration_Settings_Name_Custom_Field_".
		/// </summary>
		protected static string Migration_Settings_Name_Custom_Field_ => nameof(Migration_Settings_Name_Custom_Field_);
	}

	internal partial class MatterAgent
	{
		/// <summary>
		/// Private to MatterAgent; Address_Mail, Address_Bill and Address_Email each hold their own
		/// full name, not "Address" with a suffix added at run time.
		/// </summary>
		private const string Address = nameof(Address);
		private const string Address_Mail = nameof(Address_Mail);
		private const string Address_Bill = nameof(Address_Bill);
		private const string Address_Email = nameof(Address_Email);
	}

	internal static class TableIds
	{
		/// <summary>
		/// Inside TableIds, nameof(Contact) finds this constant before any Contact type in scope,
		/// and the value is "Contact" either way.
		/// </summary>
		public const string Contact = nameof(Contact);
		public const string Creditor = nameof(Creditor);
		public const string ExpenseEntry = nameof(ExpenseEntry);
		public const string ExpenseEntryTemplate = nameof(ExpenseEntryTemplate);
		public const string MatterType = nameof(MatterType);
		public const string PracticeArea = nameof(PracticeArea);
	}

	internal static class GlobalIdentifierLibrary
	{
		/// <summary>
		/// As a public const, its value "NAN_Matter" is copied into every place that uses it when
		/// that code compiles.
		/// </summary>
		public const string NAN_Matter = nameof(NAN_Matter);
	}

	internal static class Messages
	{
		/// <summary>
		/// LegacyNote1 and LegacyNote2 are separate values, and Note here is Messages.Note, a
		/// different constant from any other Note even where the strings match.
		/// </summary>
		public const string LegacyNote1 = nameof(LegacyNote1);
		public const string LegacyNote2 = nameof(LegacyNote2);
		public const string Note = nameof(Note);
	}
}
