// The text of these tables (query texts, table and column names, flag tags) is not in this
// repository: each member gives its own name.
namespace UniversalMigrator.Extract.Affinity.Legacy
{
	/// <summary>
	/// Column names of the contact result.
	/// </summary>
	internal static class Contact_Fields
	{
		/// <summary>
		/// nameof yields the member's own identifier as a compile-time constant, so ABN holds "ABN"
		/// and Add_City holds "Add_City". Renaming a constant here, including through a refactoring
		/// tool, therefore changes the column name that readers look up.
		/// </summary>
		public const string ABN = nameof(ABN);
		public const string ACN = nameof(ACN);
		public const string AccName = nameof(AccName);
		public const string AccNo = nameof(AccNo);
		public const string Add_City = nameof(Add_City);
		public const string Add_Country = nameof(Add_Country);
		public const string Add_Postcode = nameof(Add_Postcode);
		public const string Add_State = nameof(Add_State);
		public const string Add_Street = nameof(Add_Street);
		public const string BSB = nameof(BSB);
		public const string BankName = nameof(BankName);
		public const string Birthday = nameof(Birthday);
		/// <summary>
		/// The value is the identifier with its exact spelling and casing, "CLINETPassword". A
		/// lookup keyed on this text has to match that spelling.
		/// </summary>
		public const string CLINETPassword = nameof(CLINETPassword);
		public const string Client_ID = nameof(Client_ID);
		public const string Contact_Code = nameof(Contact_Code);
		public const string Contact_ID = nameof(Contact_ID);
		public const string Contact_Name = nameof(Contact_Name);
		public const string Contact_Type = nameof(Contact_Type);
		public const string Created_By = nameof(Created_By);
		public const string DX = nameof(DX);
		public const string DXLOC = nameof(DXLOC);
		public const string DXREGION = nameof(DXREGION);
		public const string Date_Created = nameof(Date_Created);
		public const string Date_Modified = nameof(Date_Modified);
		public const string Default_Add = nameof(Default_Add);
		public const string EFTAccName = nameof(EFTAccName);
		public const string Email = nameof(Email);
		public const string Email2 = nameof(Email2);
		public const string Email3 = nameof(Email3);
		public const string Fax = nameof(Fax);
		public const string First = nameof(First);
		public const string Gender = nameof(Gender);
		public const string INT_AccNo = nameof(INT_AccNo);
		public const string INT_BranchCode = nameof(INT_BranchCode);
		public const string INT_SwiftCode = nameof(INT_SwiftCode);
		public const string Is_Deleted = nameof(Is_Deleted);
		public const string Last = nameof(Last);
		public const string LongName = nameof(LongName);
		public const string Middle = nameof(Middle);
		public const string Mobile = nameof(Mobile);
		public const string Modified_By = nameof(Modified_By);
		public const string NameSearch = nameof(NameSearch);
		public const string Notes = nameof(Notes);
		public const string Occupation = nameof(Occupation);
		public const string Parent_Contact_ID = nameof(Parent_Contact_ID);
		public const string Ph_Home = nameof(Ph_Home);
		public const string Ph_Other = nameof(Ph_Other);
		public const string Ph_Work = nameof(Ph_Work);
		public const string Postal_City = nameof(Postal_City);
		public const string Postal_Country = nameof(Postal_Country);
		public const string Postal_Postcode = nameof(Postal_Postcode);
		public const string Postal_State = nameof(Postal_State);
		public const string Postal_Street = nameof(Postal_Street);
		public const string Prefix = nameof(Prefix);
		public const string Registered_Address = nameof(Registered_Address);
		public const string Registered_City = nameof(Registered_City);
		public const string Registered_Country = nameof(Registered_Country);
		public const string Registered_Postcode = nameof(Registered_Postcode);
		public const string Registered_State = nameof(Registered_State);
		public const string ShortName = nameof(ShortName);
		public const string TFN = nameof(TFN);
		public const string Title = nameof(Title);
		public const string Url = nameof(Url);
	}

	/// <summary>
	/// Column names of the matter and matter comment results.
	/// </summary>
	internal static class MatterColumns
	{
		public const string ARCHIVE_DATE = nameof(ARCHIVE_DATE);
		public const string AUTHOR_ID = nameof(AUTHOR_ID);
		public const string BILLING_PLAN = nameof(BILLING_PLAN);
		public const string BILLING_TRIGGER = nameof(BILLING_TRIGGER);
		public const string CLIENT_NUMBER = nameof(CLIENT_NUMBER);
		public const string CLOSE_STATUS = nameof(CLOSE_STATUS);
		public const string COMMENT = nameof(COMMENT);
		public const string CONTROLLER_ID = nameof(CONTROLLER_ID);
		public const string COUNTRY = nameof(COUNTRY);
		public const string DATE_CLOSED = nameof(DATE_CLOSED);
		public const string DATE_OPENED = nameof(DATE_OPENED);
		public const string DEBTOR = nameof(DEBTOR);
		public const string DESTROY_DATE = nameof(DESTROY_DATE);
		public const string EMPL_DEPT = nameof(EMPL_DEPT);
		public const string GROUP_NUMBER = nameof(GROUP_NUMBER);
		public const string LABEL_CODE = nameof(LABEL_CODE);
		public const string MATTER = nameof(MATTER);
		public const string MAT_NAME = nameof(MAT_NAME);
		public const string MAT_NARRATIVE = nameof(MAT_NARRATIVE);
		public const string MOD_BY = nameof(MOD_BY);
		public const string MOD_DATE = nameof(MOD_DATE);
		public const string NUMBER = nameof(NUMBER);
		public const string PARTNER_ID = nameof(PARTNER_ID);
		/// <summary>
		/// PARTY_1 to PARTY_3 are three separate constants holding "PARTY_1", "PARTY_2" and
		/// "PARTY_3". Nothing derives them from a counter, so another party column needs its own
		/// constant.
		/// </summary>
		public const string PARTY_1 = nameof(PARTY_1);
		public const string PARTY_2 = nameof(PARTY_2);
		public const string PARTY_3 = nameof(PARTY_3);
		public const string REFERRED_BY = nameof(REFERRED_BY);
		public const string REVIEW_DATE = nameof(REVIEW_DATE);
	}

	/// <summary>
	/// Column names and query texts of the document, expense, category, rate and option results.
	/// </summary>
	internal static class Database
	{
		/// <summary>
		/// Column names and query texts in this class follow the same rule: CreatedAt holds
		/// "CreatedAt". Because const values are copied into every use at compile time, callers see
		/// a change here only after they are rebuilt.
		/// </summary>
		public const string CreatedAt = nameof(CreatedAt);
		public const string CreatedByUserReferenceCode = nameof(CreatedByUserReferenceCode);
		public const string DeletedAt = nameof(DeletedAt);
		public const string Description = nameof(Description);
		public const string FileID = nameof(FileID);
		public const string Filename = nameof(Filename);
		/// <summary>
		/// Holds upper-case "ID", unlike the "Id" constants of ColumnNames and
		/// ExpenseTemplateFields. A reader that picks the wrong class looks up a name that differs
		/// in case.
		/// </summary>
		public const string ID = nameof(ID);
		public const string Note = nameof(Note);
		/// <summary>
		/// Inside the Database class, the simple name Path binds to this constant. Code added
		/// inside this class that needs System.IO.Path must write it fully qualified. Path_ci below
		/// holds "Path_ci", not a derived form of "Path".
		/// </summary>
		public const string Path = nameof(Path);
		public const string Path_ci = nameof(Path_ci);
		public const string SearchPath = nameof(SearchPath);
		/// <summary>
		/// The query text is the identifier itself, "SelectAllFromActExpensesTableString". Nothing
		/// here builds it from the column constants of this class.
		/// </summary>
		public const string SelectAllFromActExpensesTableString = nameof(SelectAllFromActExpensesTableString);
		public const string SelectAllFromDocumentsFilesWhereDeletedAtIsNotNullString = nameof(SelectAllFromDocumentsFilesWhereDeletedAtIsNotNullString);
		public const string SelectAllFromEmployeeDepartmentOptionsString = nameof(SelectAllFromEmployeeDepartmentOptionsString);
		public const string UpdatedAt = nameof(UpdatedAt);
		public const string Version = nameof(Version);
		public const string adate = nameof(adate);
		public const string amount = nameof(amount);
		public const string billedunits = nameof(billedunits);
		public const string cliid = nameof(cliid);
		public const string createdDate = nameof(createdDate);
		public const string createduserid = nameof(createduserid);
		/// <summary>
		/// C# identifiers are case-sensitive, so this constant ("description") and Description
		/// ("Description") above are two members with different values. The same holds for fileid
		/// against FileID.
		/// </summary>
		public const string description = nameof(description);
		public const string empdepttype = nameof(empdepttype);
		public const string expid = nameof(expid);
		public const string fileid = nameof(fileid);
		public const string invoiceid = nameof(invoiceid);
		public const string option = nameof(option);
		public const string recid = nameof(recid);
		public const string status = nameof(status);
		public const string tax = nameof(tax);
	}

	/// <summary>
	/// Column names of the precedent file, time entry and time entry template results.
	/// </summary>
	internal static class ColumnNames
	{
		/// <summary>
		/// Inside ColumnNames, the simple name Legacy binds to this nested class rather than to the
		/// Legacy segment of the enclosing namespace. The nesting lets each result class keep its
		/// own Id and Description.
		/// </summary>
		internal static class Legacy
		{
			/// <summary>
			/// These are shared by the nested Legacy class. The result classes below declare their
			/// own Id and Description, and inside those classes the simple names bind to the inner
			/// constants. All of them still hold "Id" and "Description".
			/// </summary>
			public const string Description = nameof(Description);
			public const string Id = nameof(Id);
			/// <summary>
			/// nameof keeps only the last identifier, so even a qualified
			/// nameof(ColumnNames.Legacy.Time_Entry_Template.IsBillable) would give just
			/// "IsBillable". Neither class name ever appears in these values.
			/// </summary>
			internal static class Time_Entry_Template
			{
				public const string CategoryType_Id = nameof(CategoryType_Id);
				public const string IsBillable = nameof(IsBillable);
			}
			/// <summary>
			/// The lower-case class name does not reach the values either: Created_At holds
			/// "Created_At" whichever class it belongs to, so it is equal to
			/// affinity_matter_time_entry.Created_At.
			/// </summary>
			internal static class affinity_matter_precedent_file
			{
				public const string Created_At = nameof(Created_At);
				public const string Deleted_At = nameof(Deleted_At);
				public const string FileName = nameof(FileName);
				public const string FilePath = nameof(FilePath);
				/// <summary>
				/// Hides ColumnNames.Legacy.Id inside this class. Both hold "Id", so choosing one
				/// or the other leaves the value read unchanged, until either is renamed.
				/// </summary>
				public const string Id = nameof(Id);
				public const string MatterReferenceCode = nameof(MatterReferenceCode);
				public const string Updated_At = nameof(Updated_At);
			}
			internal static class affinity_matter_time_entry
			{
				public const string Amount = nameof(Amount);
				public const string ClientId = nameof(ClientId);
				public const string Created_At = nameof(Created_At);
				public const string Created_ByReferenceCode = nameof(Created_ByReferenceCode);
				public const string Date = nameof(Date);
				/// <summary>
				/// Hides ColumnNames.Legacy.Description inside this class. The value is the same
				/// "Description".
				/// </summary>
				public const string Description = nameof(Description);
				public const string Duration = nameof(Duration);
				public const string HourlyRate = nameof(HourlyRate);
				public const string Id = nameof(Id);
				public const string InvoiceId = nameof(InvoiceId);
				public const string MatterId = nameof(MatterId);
				public const string StatusCode = nameof(StatusCode);
				public const string Tax = nameof(Tax);
				public const string TimeActivityTemplate = nameof(TimeActivityTemplate);
				public const string TimeKeeperReferenceCode = nameof(TimeKeeperReferenceCode);
				public const string Units = nameof(Units);
			}
		}
	}

	/// <summary>
	/// Query texts of the precedent file, time entry and time entry template readers.
	/// </summary>
	internal static class Queries
	{
		/// <summary>
		/// Holds one query text per reader, each equal to its own name: TimeEntry holds
		/// "TimeEntry". Queries.Legacy and ColumnNames.Legacy are separate classes even though they
		/// share the nested name.
		/// </summary>
		internal static class Legacy
		{
			public const string PrecedentFile = nameof(PrecedentFile);
			public const string TimeEntry = nameof(TimeEntry);
			public const string TimeEntryTemplate = nameof(TimeEntryTemplate);
		}
	}

	/// <summary>
	/// Column names of the bank account, billing plan option and client results.
	/// </summary>
	internal static class DesStrings
	{
		/// <summary>
		/// The Column suffix is part of each value: ClientIdColumn holds "ClientIdColumn", so every
		/// name a reader looks up through this class ends in "Column".
		/// </summary>
		public const string BankAccountAccountTypeColumn = nameof(BankAccountAccountTypeColumn);
		public const string BankAccountDescriptionColumn = nameof(BankAccountDescriptionColumn);
		public const string BankAccountNameColumn = nameof(BankAccountNameColumn);
		public const string BankAccountReferenceCodeColumn = nameof(BankAccountReferenceCodeColumn);
		public const string BankAccountShortNameColumn = nameof(BankAccountShortNameColumn);
		public const string BillingPlanOptionsServiceIdColumn = nameof(BillingPlanOptionsServiceIdColumn);
		public const string BillingPlanOptionsServiceNameColumn = nameof(BillingPlanOptionsServiceNameColumn);
		public const string BillingPlanOptionsTypeColumn = nameof(BillingPlanOptionsTypeColumn);
		public const string BillingPlanOptionsUnitCodeColumn = nameof(BillingPlanOptionsUnitCodeColumn);
		public const string BillingPlanOptionsUnitsNumberColumn = nameof(BillingPlanOptionsUnitsNumberColumn);
		public const string ClientBusinessSourceColumn = nameof(ClientBusinessSourceColumn);
		public const string ClientDateIntroducedColumn = nameof(ClientDateIntroducedColumn);
		public const string ClientIdColumn = nameof(ClientIdColumn);
		public const string ClientIntroducerReferenceCodeColumn = nameof(ClientIntroducerReferenceCodeColumn);
		public const string ClientNameColumn = nameof(ClientNameColumn);
		public const string ClientPartnerReferenceCodeColumn = nameof(ClientPartnerReferenceCodeColumn);
		public const string ClientReferredByColumn = nameof(ClientReferredByColumn);
	}

	/// <summary>
	/// Query texts of the bank account, billing plan option and client readers.
	/// </summary>
	internal static class DesCommands
	{
		/// <summary>
		/// Each command text equals its identifier: GetClientsCommand holds "GetClientsCommand".
		/// The three constants are independent of the column names in DesStrings.
		/// </summary>
		public const string GetBankAccountsCommand = nameof(GetBankAccountsCommand);
		public const string GetBillingPlanOptionsCommand = nameof(GetBillingPlanOptionsCommand);
		public const string GetClientsCommand = nameof(GetClientsCommand);
	}

	/// <summary>
	/// Column names of the expense template result.
	/// </summary>
	internal static class ExpenseTemplateFields
	{
		/// <summary>
		/// Holds "Description", the same as ExpenseTemplateTypeFields.Description and the other
		/// Description constants in this namespace. Each class keeps its own constant, so one can
		/// be renamed without changing the other.
		/// </summary>
		public const string Description = nameof(Description);
		public const string Id = nameof(Id);
		public const string TypeGroup = nameof(TypeGroup);
	}

	/// <summary>
	/// Column names of the expense template type result.
	/// </summary>
	internal static class ExpenseTemplateTypeFields
	{
		public const string Description = nameof(Description);
		public const string TypeCode = nameof(TypeCode);
	}

	/// <summary>
	/// Column names of the matter comment result.
	/// </summary>
	internal static class MatterCommentColumns
	{
		/// <summary>
		/// These comment columns are separate from MatterColumns.COMMENT, which holds "COMMENT".
		/// CMT_BY and CMT_DATE keep their upper-case identifiers unchanged as values.
		/// </summary>
		public const string CMT_BY = nameof(CMT_BY);
		public const string CMT_DATE = nameof(CMT_DATE);
		public const string COMMENT_ID = nameof(COMMENT_ID);
		public const string COMMENT_TEXT = nameof(COMMENT_TEXT);
	}

	partial record ContactTypeOptions
	{
		/// <summary>
		/// Private, so these constants are visible only inside ContactTypeOptions, across all of
		/// its partial declarations. The double-underscore prefix is part of the identifier and so
		/// of the value: __TableName holds "__TableName".
		/// </summary>
		private const string __TableName = nameof(__TableName);
		private const string __ColumnAbn = nameof(__ColumnAbn);
		private const string __ColumnAcn = nameof(__ColumnAcn);
		private const string __ColumnDateOfBirth = nameof(__ColumnDateOfBirth);
		private const string __ColumnGender = nameof(__ColumnGender);
		private const string __ColumnId = nameof(__ColumnId);
		private const string __ColumnName = nameof(__ColumnName);
		private const string __ColumnNameFirst = nameof(__ColumnNameFirst);
		private const string __ColumnNameLast = nameof(__ColumnNameLast);
		private const string __ColumnNameLong = nameof(__ColumnNameLong);
		private const string __ColumnNameMiddle = nameof(__ColumnNameMiddle);
		private const string __ColumnNameShort = nameof(__ColumnNameShort);
		private const string __ColumnOccupation = nameof(__ColumnOccupation);
		private const string __ColumnPrefix = nameof(__ColumnPrefix);
		private const string __ColumnSearchName = nameof(__ColumnSearchName);
		private const string __ColumnSubject = nameof(__ColumnSubject);
		private const string __ColumnTfn = nameof(__ColumnTfn);
		private const string __ColumnTitle = nameof(__ColumnTitle);
		private const string __CommandListAll = nameof(__CommandListAll);
		/// <summary>
		/// Every flag tag has a column of the same suffix, for example __FlagTagAbn with
		/// __ColumnAbn. __ColumnId, __ColumnSearchName and __ColumnSubject have no flag tag.
		/// </summary>
		private const string __FlagTagAbn = nameof(__FlagTagAbn);
		private const string __FlagTagAcn = nameof(__FlagTagAcn);
		private const string __FlagTagDateOfBirth = nameof(__FlagTagDateOfBirth);
		private const string __FlagTagGender = nameof(__FlagTagGender);
		private const string __FlagTagName = nameof(__FlagTagName);
		private const string __FlagTagNameFirst = nameof(__FlagTagNameFirst);
		private const string __FlagTagNameLast = nameof(__FlagTagNameLast);
		private const string __FlagTagNameLong = nameof(__FlagTagNameLong);
		private const string __FlagTagNameMiddle = nameof(__FlagTagNameMiddle);
		private const string __FlagTagNameShort = nameof(__FlagTagNameShort);
		private const string __FlagTagOccupation = nameof(__FlagTagOccupation);
		private const string __FlagTagPrefix = nameof(__FlagTagPrefix);
		private const string __FlagTagTfn = nameof(__FlagTagTfn);
		private const string __FlagTagTitle = nameof(__FlagTagTitle);
	}

	partial record CountryOptions
	{
		/// <summary>
		/// Holds "__TableName", the same text as the __TableName of ContactTypeOptions, CustomRate
		/// and the document category records, because nameof drops the containing type. Being
		/// private to different records, the constants never clash by name.
		/// </summary>
		private const string __TableName = nameof(__TableName);
		private const string __ColumnCountry_Id = nameof(__ColumnCountry_Id);
		private const string __ColumnSubject = nameof(__ColumnSubject);
		private const string __CommandListAll = nameof(__CommandListAll);
	}

	partial record CustomRate
	{
		private const string __TableName = nameof(__TableName);
		private const string __ColumnCost_Per_Hour = nameof(__ColumnCost_Per_Hour);
		private const string __ColumnDate_From = nameof(__ColumnDate_From);
		private const string __ColumnDate_Till = nameof(__ColumnDate_Till);
		private const string __ColumnEmployee_Id = nameof(__ColumnEmployee_Id);
		private const string __ColumnNotes = nameof(__ColumnNotes);
		private const string __ColumnRate = nameof(__ColumnRate);
		private const string __ColumnUpdated_Timestamp = nameof(__ColumnUpdated_Timestamp);
		private const string __ColumnUpdated_UserReferenceCode = nameof(__ColumnUpdated_UserReferenceCode);
		private const string __CommandListAll = nameof(__CommandListAll);
	}

	partial record DocumentCategory
	{
		private const string __TableName = nameof(__TableName);
		/// <summary>
		/// DocumentCategoryAssignment declares a __ColumnDocumentCategory_Id of its own with the
		/// same value, "__ColumnDocumentCategory_Id". The two columns therefore match by text.
		/// </summary>
		private const string __ColumnDocumentCategory_Id = nameof(__ColumnDocumentCategory_Id);
		private const string __ColumnSubject = nameof(__ColumnSubject);
		private const string __CommandListAll = nameof(__CommandListAll);
	}

	partial record DocumentCategoryAssignment
	{
		private const string __TableName = nameof(__TableName);
		private const string __ColumnDocumentCategory_Id = nameof(__ColumnDocumentCategory_Id);
		private const string __ColumnDocument_Id = nameof(__ColumnDocument_Id);
		private const string __CommandListAll = nameof(__CommandListAll);
	}

	partial record Contact
	{
		/// <summary>
		/// Private to the Contact record across its partial declarations. It has no
		/// double-underscore prefix, so its value is "Contact_Table".
		/// </summary>
		private const string Contact_Table = nameof(Contact_Table);
	}

	internal static class MatterTable
	{
		/// <summary>
		/// Holds "TABLE_NAME", the same text as MatterCommentTable.TABLE_NAME, because nameof
		/// yields only the member's simple name. Code that must tell the two tables apart has to go
		/// by the class, not by the value.
		/// </summary>
		public const string TABLE_NAME = nameof(TABLE_NAME);
	}

	internal static class MatterCommentTable
	{
		public const string TABLE_NAME = nameof(TABLE_NAME);
	}

	/// <summary>
	/// The column layout of the invoice rows: the layout is not in this repository, so each column's
	/// index follows the order in which the parser reads it.
	/// </summary>
	partial record Invoice
	{
		/// <summary>
		/// Each private nested class pairs a name with a zero-based index. ColumnName is nameof of
		/// the nested class itself, so InvoiceIdColumn.ColumnName holds "InvoiceIdColumn". The
		/// indices run from 0 to 29 with no gaps, so a row needs at least 30 fields for
		/// CreatedByColumn to be in range.
		/// </summary>
		private static class InvoiceIdColumn { public const string ColumnName = nameof(InvoiceIdColumn); public const int ColumnIndex = 0; }
		private static class InvoiceCodeColumn { public const string ColumnName = nameof(InvoiceCodeColumn); public const int ColumnIndex = 1; }
		private static class MatterIdColumn { public const string ColumnName = nameof(MatterIdColumn); public const int ColumnIndex = 2; }
		private static class ClientIdColumn { public const string ColumnName = nameof(ClientIdColumn); public const int ColumnIndex = 3; }
		private static class SubjectColumn { public const string ColumnName = nameof(SubjectColumn); public const int ColumnIndex = 4; }
		private static class StatusCodeColumn { public const string ColumnName = nameof(StatusCodeColumn); public const int ColumnIndex = 5; }
		private static class InvoiceRecordDateColumn { public const string ColumnName = nameof(InvoiceRecordDateColumn); public const int ColumnIndex = 6; }
		private static class InvoiceDueDateColumn { public const string ColumnName = nameof(InvoiceDueDateColumn); public const int ColumnIndex = 7; }
		private static class InvoiceFeesColumn { public const string ColumnName = nameof(InvoiceFeesColumn); public const int ColumnIndex = 8; }
		private static class InvoiceDisbColumn { public const string ColumnName = nameof(InvoiceDisbColumn); public const int ColumnIndex = 9; }
		/// <summary>
		/// Indices are set by position. Inserting a column before this one means adding one to
		/// every later ColumnIndex: InvoiceSundryColumn would go from 11 to 12, and CreatedByColumn
		/// from 29 to 30.
		/// </summary>
		private static class AnticipatedDisburseColumn { public const string ColumnName = nameof(AnticipatedDisburseColumn); public const int ColumnIndex = 10; }
		private static class InvoiceSundryColumn { public const string ColumnName = nameof(InvoiceSundryColumn); public const int ColumnIndex = 11; }
		private static class TrustColumn { public const string ColumnName = nameof(TrustColumn); public const int ColumnIndex = 12; }
		private static class TaxAmountColumn { public const string ColumnName = nameof(TaxAmountColumn); public const int ColumnIndex = 13; }
		private static class FeesTaxColumn { public const string ColumnName = nameof(FeesTaxColumn); public const int ColumnIndex = 14; }
		private static class DisbTaxColumn { public const string ColumnName = nameof(DisbTaxColumn); public const int ColumnIndex = 15; }
		private static class AnticipatedDisburseTaxColumn { public const string ColumnName = nameof(AnticipatedDisburseTaxColumn); public const int ColumnIndex = 16; }
		private static class SundriesTaxColumn { public const string ColumnName = nameof(SundriesTaxColumn); public const int ColumnIndex = 17; }
		private static class FeesPaidColumn { public const string ColumnName = nameof(FeesPaidColumn); public const int ColumnIndex = 18; }
		private static class DisbPaidColumn { public const string ColumnName = nameof(DisbPaidColumn); public const int ColumnIndex = 19; }
		private static class AnticipatedDisburseCollectedColumn { public const string ColumnName = nameof(AnticipatedDisburseCollectedColumn); public const int ColumnIndex = 20; }
		private static class SundriesPaidColumn { public const string ColumnName = nameof(SundriesPaidColumn); public const int ColumnIndex = 21; }
		private static class TaxPaidColumn { public const string ColumnName = nameof(TaxPaidColumn); public const int ColumnIndex = 22; }
		private static class FeesTaxPaidColumn { public const string ColumnName = nameof(FeesTaxPaidColumn); public const int ColumnIndex = 23; }
		private static class DisbTaxPaidColumn { public const string ColumnName = nameof(DisbTaxPaidColumn); public const int ColumnIndex = 24; }
		private static class AnticipatedDisburseTaxCollectedColumn { public const string ColumnName = nameof(AnticipatedDisburseTaxCollectedColumn); public const int ColumnIndex = 25; }
		private static class SundriesTaxPaidColumn { public const string ColumnName = nameof(SundriesTaxPaidColumn); public const int ColumnIndex = 26; }
		private static class CreatedDateColumn { public const string ColumnName = nameof(CreatedDateColumn); public const int ColumnIndex = 27; }
		private static class LastUpdatedDateColumn { public const string ColumnName = nameof(LastUpdatedDateColumn); public const int ColumnIndex = 28; }
		private static class CreatedByColumn { public const string ColumnName = nameof(CreatedByColumn); public const int ColumnIndex = 29; }
	}

	/// <summary>
	/// Id prefixes of the migration's record kinds.
	/// </summary>
	internal static class MigrationModelKind
	{
		/// <summary>
		/// Holds "Users". Any prefix built from it starts with that exact text and casing.
		/// </summary>
		public const string Users = nameof(Users);
	}

	/// <summary>
	/// Account type texts of the legacy bank accounts.
	/// </summary>
	internal static class _StockBankAccount
	{
		/// <summary>
		/// Each account type text is its own identifier: TrustAccount holds "TrustAccount". A
		/// legacy account type compared with these must have the same spelling and, unless the
		/// comparison ignores case, the same casing.
		/// </summary>
		public const string SavingsAccount = nameof(SavingsAccount);
		public const string TrustAccount = nameof(TrustAccount);
		public const string BankAccount = nameof(BankAccount);
	}
}
