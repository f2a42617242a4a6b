// The text of these tables is not in this repository: the column, table and query names of the
// ZalroRio reader, the keys and subjects its agents write. Each constant, property, plain-named
// accessor or keyed entry gives its own name.
namespace UniversalMigrator.Extract.ZalroRio.Legacy
{
	/// <summary>
	/// The columns and queries of the invoice, invoice type, language and marital status tables.
	/// </summary>
	internal static class Get
	{
		public const string Amount_1 = nameof(Amount_1);
		public const string Amount_2 = nameof(Amount_2);
		public const string Amount_3 = nameof(Amount_3);
		public const string Amount_4 = nameof(Amount_4);
		public const string Base_1 = nameof(Base_1);
		public const string Base_2 = nameof(Base_2);
		public const string Base_3 = nameof(Base_3);
		public const string Base_4 = nameof(Base_4);
		public const string Created_By = nameof(Created_By);
		public const string Date_Due = nameof(Date_Due);
		public const string Description = nameof(Description);
		public const string EndValueSubject = nameof(EndValueSubject);
		public const string ExpenseAmount = nameof(ExpenseAmount);
		public const string ID = nameof(ID);
		public const string Id = nameof(Id);
		public const string InvoiceTypeId = nameof(InvoiceTypeId);
		public const string InvoiceType_Id = nameof(InvoiceType_Id);
		public const string InvoiceType_ListQuery = nameof(InvoiceType_ListQuery);
		public const string InvoiceType_ReferenceCode = nameof(InvoiceType_ReferenceCode);
		public const string InvoiceTypes_2 = nameof(InvoiceTypes_2);
		public const string Issued_At = nameof(Issued_At);
		public const string ListQuery = nameof(ListQuery);
		public const string MaritalStatus_ID = nameof(MaritalStatus_ID);
		public const string MaritalStatus_Subject_01 = nameof(MaritalStatus_Subject_01);
		public const string MaritalStatus_Subject_02 = nameof(MaritalStatus_Subject_02);
		public const string MaritalStatus_Subject_03 = nameof(MaritalStatus_Subject_03);
		public const string MaritalStatus_Subject_04 = nameof(MaritalStatus_Subject_04);
		public const string MaritalStatus_Subject_05 = nameof(MaritalStatus_Subject_05);
		public const string MaritalStatus_Subject_06 = nameof(MaritalStatus_Subject_06);
		public const string MaritalStatus_Subject_07 = nameof(MaritalStatus_Subject_07);
		public const string MatterId = nameof(MatterId);
		public const string ReferenceCode = nameof(ReferenceCode);
		public const string Subject = nameof(Subject);
		public const string Subject_01 = nameof(Subject_01);
		public const string Subject_02 = nameof(Subject_02);
		public const string Subject_03 = nameof(Subject_03);
		public const string Subject_04 = nameof(Subject_04);
		public const string Subject_05 = nameof(Subject_05);
		public const string Subject_06 = nameof(Subject_06);
		public const string Subjects = nameof(Subjects);
		public const string UpdateQueryId = nameof(UpdateQueryId);
		public const string UpdateQueryIdEnd = nameof(UpdateQueryIdEnd);
		public const string UserRoleId = nameof(UserRoleId);
	}

	/// <summary>
	/// The columns of the matter table.
	/// </summary>
	internal static class MatterColumns
	{
		public const string Created_At = nameof(Created_At);
		public const string Custom_Location_Id = nameof(Custom_Location_Id);
		public const string Custom_Matter_ArchiveCode = nameof(Custom_Matter_ArchiveCode);
		public const string Custom_Matter_Area_1 = nameof(Custom_Matter_Area_1);
		public const string Custom_Matter_Area_2 = nameof(Custom_Matter_Area_2);
		public const string Custom_Matter_Area_3 = nameof(Custom_Matter_Area_3);
		public const string Custom_Matter_BillingMethodId = nameof(Custom_Matter_BillingMethodId);
		public const string Custom_Matter_IsFlatFee = nameof(Custom_Matter_IsFlatFee);
		public const string Custom_Matter_LanguageId = nameof(Custom_Matter_LanguageId);
		public const string Custom_Matter_MaxBudget = nameof(Custom_Matter_MaxBudget);
		public const string Custom_Matter_Recovery_1 = nameof(Custom_Matter_Recovery_1);
		public const string Custom_Matter_Recovery_2 = nameof(Custom_Matter_Recovery_2);
		public const string Custom_Matter_Recovery_3 = nameof(Custom_Matter_Recovery_3);
		public const string Custom_Matter_Recovery_4 = nameof(Custom_Matter_Recovery_4);
		public const string Custom_Matter_Recovery_5 = nameof(Custom_Matter_Recovery_5);
		public const string Custom_Matter_Title_1 = nameof(Custom_Matter_Title_1);
		public const string Custom_Matter_Title_2 = nameof(Custom_Matter_Title_2);
		public const string Custom_Matter_Title_3 = nameof(Custom_Matter_Title_3);
		public const string Date_Closed = nameof(Date_Closed);
		public const string Date_Opened = nameof(Date_Opened);
		public const string Description = nameof(Description);
		public const string Id = nameof(Id);
		public const string IsArchived = nameof(IsArchived);
		public const string Note = nameof(Note);
		public const string NoteAccounting = nameof(NoteAccounting);
		public const string Originating_Attorney_RefCode = nameof(Originating_Attorney_RefCode);
		public const string Paralegal_User_RefCode = nameof(Paralegal_User_RefCode);
		public const string PracticeAreaId = nameof(PracticeAreaId);
		public const string RateClassId = nameof(RateClassId);
		public const string ReferenceCode_1 = nameof(ReferenceCode_1);
		public const string ReferenceCode_2 = nameof(ReferenceCode_2);
		public const string Referred_By_UserId = nameof(Referred_By_UserId);
		public const string RelatedContact_Role_Id = nameof(RelatedContact_Role_Id);
		public const string Resonspible_Attorney_RefCode = nameof(Resonspible_Attorney_RefCode);
	}

	/// <summary>
	/// The table and columns of the custom field definitions.
	/// </summary>
	internal static class CustomFieldDefinitionMetadata
	{
		public const string CfCustomfielddefinition = nameof(CfCustomfielddefinition);
		public const string DATA_TYPE = nameof(DATA_TYPE);
		public const string DISPLAY_ORDER = nameof(DISPLAY_ORDER);
		public const string ID = nameof(ID);
		public const string IDENTIFIER = nameof(IDENTIFIER);
		public const string PARENT_TYPE = nameof(PARENT_TYPE);
		public const string REQUIRED = nameof(REQUIRED);
		public const string TITLE1 = nameof(TITLE1);
		public const string TITLE2 = nameof(TITLE2);
		public const string TITLE3 = nameof(TITLE3);
		public const string TITLE4 = nameof(TITLE4);
		public const string TITLE5 = nameof(TITLE5);
		public const string TITLE6 = nameof(TITLE6);
		public const string TITLE7 = nameof(TITLE7);
	}

	/// <summary>
	/// The table and columns of the contact categories.
	/// </summary>
	internal static class ContactCategoryMetadata
	{
		public const string ContactCategory = nameof(ContactCategory);
		public const string ID = nameof(ID);
		public const string REFERENCECODE = nameof(REFERENCECODE);
		public const string SUBJECT_1 = nameof(SUBJECT_1);
		public const string SUBJECT_2 = nameof(SUBJECT_2);
		public const string SUBJECT_3 = nameof(SUBJECT_3);
		public const string SUBJECT_4 = nameof(SUBJECT_4);
		public const string SUBJECT_5 = nameof(SUBJECT_5);
		public const string SUBJECT_6 = nameof(SUBJECT_6);
		public const string SUBJECT_7 = nameof(SUBJECT_7);
	}

	/// <summary>
	/// The table and columns of the custom field values.
	/// </summary>
	internal static class CustomFieldValueMetadata
	{
		public const string CAPTION_ID = nameof(CAPTION_ID);
		public const string CONTACT_ID = nameof(CONTACT_ID);
		public const string CUSTOMFIELDDEFINITION_ID = nameof(CUSTOMFIELDDEFINITION_ID);
		public const string CfCustomfieldvalue = nameof(CfCustomfieldvalue);
		public const string ID = nameof(ID);
		public const string MATTER_ID = nameof(MATTER_ID);
		public const string VALUE_DATE = nameof(VALUE_DATE);
		public const string VALUE_NUMERIC = nameof(VALUE_NUMERIC);
		public const string VALUE_STRING = nameof(VALUE_STRING);
	}

	/// <summary>
	/// The table and columns of the client reference codes.
	/// </summary>
	internal static class ClientReferenceCodeMetadata
	{
		public const string CONTACTD_ID = nameof(CONTACTD_ID);
		public const string CUSTOM_CLIENTREFERENCECODE = nameof(CUSTOM_CLIENTREFERENCECODE);
		public const string CustomClientreferencecode = nameof(CustomClientreferencecode);
		public const string ID = nameof(ID);
	}

	/// <summary>
	/// The columns and queries of the matter side tables, each under its own key.
	/// </summary>
	internal static class LegacyResourceAccessor
	{
		public static KeyedTexts Text { get; } = new();

		public static KeyedTexts SQL { get; } = new();

		internal sealed class KeyedTexts
		{
			public string? this[string Key] => Key;
		}
	}

	/// <summary>
	/// The query of the matters.
	/// </summary>
	internal static class MatterSql
	{
		public static string SelectMatter() => nameof(SelectMatter);
	}

	internal partial record CalendarEntryCategory
	{
		public const string RecordFieldConvie = nameof(RecordFieldConvie);
		public const string RecordFieldDamePresente = nameof(RecordFieldDamePresente);
		public const string RecordFieldExcuse = nameof(RecordFieldExcuse);
		public const string RecordFieldExpediteur = nameof(RecordFieldExpediteur);
		public const string RecordFieldId = nameof(RecordFieldId);
		public const string RecordFieldPresent = nameof(RecordFieldPresent);
		public const string RecordFieldReferenceCode = nameof(RecordFieldReferenceCode);
		public const string RecordFieldSujet = nameof(RecordFieldSujet);
		public const string RecordFieldTheme = nameof(RecordFieldTheme);
		public const string TableName = nameof(TableName);
	}
}

namespace UniversalMigrator.Extract.ZalroRio.Agents
{
	/// <summary>
	/// The subjects of the invoices that stand for no bill.
	/// </summary>
	internal static class LegacyStrings
	{
		public static string NonBillableInvoice() => nameof(NonBillableInvoice);
		public static string Unspecified() => nameof(Unspecified);
	}

	/// <summary>
	/// The key and names of the responsibility that matter participants take.
	/// </summary>
	internal static class literal
	{
		public const string MigrationDatabaseName = nameof(MigrationDatabaseName);
		public const string Responsibility = nameof(Responsibility);
		public const string MatterResponsibility = nameof(MatterResponsibility);
	}

	/// <summary>
	/// The subjects of the matter notes and the display name of the user agent. It stands in the
	/// agents' namespace, closer than the store's texts that the agents import.
	/// </summary>
	internal static class Strings
	{
		public static string NotSet() => nameof(NotSet);
		public static string Note_Accounting() => nameof(Note_Accounting);
		public static string Note_MatterNote() => nameof(Note_MatterNote);
		public const string UserAgent_FriendlyName = nameof(UserAgent_FriendlyName);
	}

	/// <summary>
	/// The names of the categories that the agents make themselves.
	/// </summary>
	internal static class CategoryPacketNames
	{
		public const string Email = nameof(Email);
	}
}
