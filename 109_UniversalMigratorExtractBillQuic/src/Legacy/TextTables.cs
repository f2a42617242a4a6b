// The table, column and query names of the BillQuick records and the subjects of their custom
// field definitions: their text is not in this repository, so each name gives its own.
namespace UniversalMigrator.Extract.BillQuick.Legacy;

/// <summary>
/// Every constant in this file is a nameof expression, so its text equals its identifier. Constants
/// with the same identifier in different classes, such as Table.Id, ClientColumns.Id and
/// Columns.Id, therefore hold equal text and compare equal.
/// </summary>
internal static class Subjects
{
	/// <summary>
	/// Holds five contact, five invoice, seven matter and five statement subjects, then three each
	/// of time entry flags, others and taxes, thirty-one in all.
	/// </summary>
	internal static class CustomFieldDefinitionDefaults
	{
		public const string Custom_Contact_Other1 = nameof(Custom_Contact_Other1);
		public const string Custom_Contact_Other2 = nameof(Custom_Contact_Other2);
		public const string Custom_Contact_Other3 = nameof(Custom_Contact_Other3);
		public const string Custom_Contact_Other4 = nameof(Custom_Contact_Other4);
		public const string Custom_Contact_Other5 = nameof(Custom_Contact_Other5);
		public const string Custom_Invoice_Other1 = nameof(Custom_Invoice_Other1);
		public const string Custom_Invoice_Other2 = nameof(Custom_Invoice_Other2);
		public const string Custom_Invoice_Other3 = nameof(Custom_Invoice_Other3);
		public const string Custom_Invoice_Other4 = nameof(Custom_Invoice_Other4);
		public const string Custom_Invoice_Other5 = nameof(Custom_Invoice_Other5);
		public const string Custom_Matter_Other1 = nameof(Custom_Matter_Other1);
		public const string Custom_Matter_Other2 = nameof(Custom_Matter_Other2);
		public const string Custom_Matter_Other3 = nameof(Custom_Matter_Other3);
		public const string Custom_Matter_Other4 = nameof(Custom_Matter_Other4);
		public const string Custom_Matter_Other5 = nameof(Custom_Matter_Other5);
		public const string Custom_Matter_Other6 = nameof(Custom_Matter_Other6);
		public const string Custom_Matter_Other7 = nameof(Custom_Matter_Other7);
		public const string Custom_Statement_Other1 = nameof(Custom_Statement_Other1);
		public const string Custom_Statement_Other2 = nameof(Custom_Statement_Other2);
		public const string Custom_Statement_Other3 = nameof(Custom_Statement_Other3);
		public const string Custom_Statement_Other4 = nameof(Custom_Statement_Other4);
		public const string Custom_Statement_Other5 = nameof(Custom_Statement_Other5);
		/// <summary>
		/// These nine time entry names are spelled the same as the Custom_TimeEntry constants in
		/// Column, so a subject and its column constant carry identical text.
		/// </summary>
		public const string Custom_TimeEntry_Flag1 = nameof(Custom_TimeEntry_Flag1);
		public const string Custom_TimeEntry_Flag2 = nameof(Custom_TimeEntry_Flag2);
		public const string Custom_TimeEntry_Flag3 = nameof(Custom_TimeEntry_Flag3);
		public const string Custom_TimeEntry_Other1 = nameof(Custom_TimeEntry_Other1);
		public const string Custom_TimeEntry_Other2 = nameof(Custom_TimeEntry_Other2);
		public const string Custom_TimeEntry_Other3 = nameof(Custom_TimeEntry_Other3);
		public const string Custom_TimeEntry_Tax1 = nameof(Custom_TimeEntry_Tax1);
		public const string Custom_TimeEntry_Tax2 = nameof(Custom_TimeEntry_Tax2);
		public const string Custom_TimeEntry_Tax3 = nameof(Custom_TimeEntry_Tax3);
	}
}

/// <summary>
/// Reached as Table.X and kept separate from Tables below, which holds only INVOICE. Inside
/// SQL.From, the parameter named Table hides this class.
/// </summary>
internal static class Table
{
	public const string BillingTypeId = nameof(BillingTypeId);
	public const string City = nameof(City);
	public const string ClientId = nameof(ClientId);
	public const string Cost = nameof(Cost);
	public const string Country = nameof(Country);
	public const string CurrencyId = nameof(CurrencyId);
	public const string DateOpened = nameof(DateOpened);
	public const string Description = nameof(Description);
	public const string EmailInvoice = nameof(EmailInvoice);
	public const string FeeAmount = nameof(FeeAmount);
	public const string FeeScheduleId = nameof(FeeScheduleId);
	public const string Id = nameof(Id);
	public const string Inactive = nameof(Inactive);
	public const string InvoiceTypeId = nameof(InvoiceTypeId);
	public const string JointInvoice = nameof(JointInvoice);
	public const string Memo = nameof(Memo);
	public const string ModifiedDate = nameof(ModifiedDate);
	public const string Name = nameof(Name);
	/// <summary>
	/// This class has seven Other names and ClientColumns has five, so the two sets share the text
	/// of Other1 to Other5 only.
	/// </summary>
	public const string Other1 = nameof(Other1);
	public const string Other2 = nameof(Other2);
	public const string Other3 = nameof(Other3);
	public const string Other4 = nameof(Other4);
	public const string Other5 = nameof(Other5);
	public const string Other6 = nameof(Other6);
	public const string Other7 = nameof(Other7);
	public const string PaymentTermId = nameof(PaymentTermId);
	public const string PostalCode = nameof(PostalCode);
	public const string ReferenceCode = nameof(ReferenceCode);
	public const string Region = nameof(Region);
	public const string RetainerAmount = nameof(RetainerAmount);
	public const string StatementTypeId = nameof(StatementTypeId);
	public const string Status = nameof(Status);
	public const string Street1 = nameof(Street1);
	public const string Street2 = nameof(Street2);
	public const string Street3 = nameof(Street3);
	public const string UserId = nameof(UserId);
}

/// <summary>
/// Shares many identifiers with Table, such as City, Country, Memo and Status, whose text is
/// therefore the same in both. Names like FirstName, Phone_Main and WebAddress belong to this class
/// alone.
/// </summary>
internal static class ClientColumns
{
	public const string City = nameof(City);
	public const string ClientSince = nameof(ClientSince);
	public const string Country = nameof(Country);
	public const string CreatedById = nameof(CreatedById);
	public const string CurrencyId = nameof(CurrencyId);
	public const string Email = nameof(Email);
	public const string EmailInvoice = nameof(EmailInvoice);
	public const string FeeScheduleId = nameof(FeeScheduleId);
	public const string FirstName = nameof(FirstName);
	public const string FullName = nameof(FullName);
	public const string Id = nameof(Id);
	public const string JointInvoice = nameof(JointInvoice);
	public const string LastName = nameof(LastName);
	public const string Memo = nameof(Memo);
	public const string MiddleName = nameof(MiddleName);
	public const string Other1 = nameof(Other1);
	public const string Other2 = nameof(Other2);
	public const string Other3 = nameof(Other3);
	public const string Other4 = nameof(Other4);
	public const string Other5 = nameof(Other5);
	public const string PaymentTermId = nameof(PaymentTermId);
	public const string Phone_1 = nameof(Phone_1);
	public const string Phone_Fax_1 = nameof(Phone_Fax_1);
	public const string Phone_Fax_2 = nameof(Phone_Fax_2);
	public const string Phone_Main = nameof(Phone_Main);
	public const string Phone_MainExtension = nameof(Phone_MainExtension);
	public const string Phone_Mobile = nameof(Phone_Mobile);
	public const string PostalCode = nameof(PostalCode);
	public const string Prefix = nameof(Prefix);
	public const string Region = nameof(Region);
	public const string Status = nameof(Status);
	public const string Street1 = nameof(Street1);
	public const string Street2 = nameof(Street2);
	public const string UpdatedAt = nameof(UpdatedAt);
	public const string WebAddress = nameof(WebAddress);
}

/// <summary>
/// Reached as Column.X, it differs from Columns below by one letter. The two share no identifier,
/// so mistyping one for the other fails to compile.
/// </summary>
internal static class Column
{
	public const string ARDocumentId = nameof(ARDocumentId);
	public const string ApprovedBy_UserId = nameof(ApprovedBy_UserId);
	public const string Created_At = nameof(Created_At);
	public const string Custom_TimeEntry_Flag1 = nameof(Custom_TimeEntry_Flag1);
	public const string Custom_TimeEntry_Flag2 = nameof(Custom_TimeEntry_Flag2);
	public const string Custom_TimeEntry_Flag3 = nameof(Custom_TimeEntry_Flag3);
	public const string Custom_TimeEntry_Other1 = nameof(Custom_TimeEntry_Other1);
	public const string Custom_TimeEntry_Other2 = nameof(Custom_TimeEntry_Other2);
	public const string Custom_TimeEntry_Other3 = nameof(Custom_TimeEntry_Other3);
	public const string Custom_TimeEntry_Tax1 = nameof(Custom_TimeEntry_Tax1);
	public const string Custom_TimeEntry_Tax2 = nameof(Custom_TimeEntry_Tax2);
	public const string Custom_TimeEntry_Tax3 = nameof(Custom_TimeEntry_Tax3);
	/// <summary>
	/// Column.ReferenceCode and Table.ReferenceCode hold equal text. DisplayOrder and IsBillable
	/// differ from Data.List.DISPLAYORDER and ISBILLABLE, because nameof keeps case and an ordinal
	/// comparison tells them apart.
	/// </summary>
	public const string DisplayOrder = nameof(DisplayOrder);
	public const string DurationActualHours = nameof(DurationActualHours);
	public const string DurationBilledHours = nameof(DurationBilledHours);
	public const string ExpenseAccountId = nameof(ExpenseAccountId);
	public const string IncomeAccountId = nameof(IncomeAccountId);
	public const string InvoiceApproval = nameof(InvoiceApproval);
	public const string InvoiceStatusId = nameof(InvoiceStatusId);
	public const string Invoiced = nameof(Invoiced);
	public const string IsBillable = nameof(IsBillable);
	public const string MatterId = nameof(MatterId);
	public const string RateBill = nameof(RateBill);
	public const string RateCost = nameof(RateCost);
	public const string ReferenceCode = nameof(ReferenceCode);
	public const string ReferenceCodeSub = nameof(ReferenceCodeSub);
	public const string TimeEntryDate = nameof(TimeEntryDate);
	public const string TimeEntryDescription = nameof(TimeEntryDescription);
	public const string TimeEntryDescriptionTemplateId = nameof(TimeEntryDescriptionTemplateId);
	public const string TimeEntryId = nameof(TimeEntryId);
	public const string TimeEntryMemo = nameof(TimeEntryMemo);
	public const string TimeEntryNarrativeTemplate = nameof(TimeEntryNarrativeTemplate);
	public const string TimeKeeperId = nameof(TimeKeeperId);
	public const string Updated_At = nameof(Updated_At);
}

/// <summary>
/// Mixes upper-case names with mixed-case ones and nests three preset classes in the middle.
/// Nesting changes only the access path, as in
/// Columns.CustomPresetBillingType.BillingTypeDescription, not the text, which is still
/// BillingTypeDescription.
/// </summary>
internal static class Columns
{
	public const string CBILLCID = nameof(CBILLCID);
	public const string CCLIENTID = nameof(CCLIENTID);
	public const string CMATTERID = nameof(CMATTERID);
	public const string CMEMO1 = nameof(CMEMO1);
	public const string CMEMO2 = nameof(CMEMO2);
	public const string CREFERENCECODE = nameof(CREFERENCECODE);
	public const string CTRANSID = nameof(CTRANSID);
	/// <summary>
	/// Spelled in capitals, so under an ordinal comparison this text never equals the mixed-case
	/// Custom_Invoice_Other subjects.
	/// </summary>
	public const string CUSTOM_INVOICE_OTHER1 = nameof(CUSTOM_INVOICE_OTHER1);
	public const string CUSTOM_INVOICE_OTHER2 = nameof(CUSTOM_INVOICE_OTHER2);
	public const string CUSTOM_INVOICE_OTHER3 = nameof(CUSTOM_INVOICE_OTHER3);
	public const string CUSTOM_INVOICE_OTHER5 = nameof(CUSTOM_INVOICE_OTHER5);
	public const string CUSTOM_INVOICE_OTHER6 = nameof(CUSTOM_INVOICE_OTHER6);
	public const string Coa_Description = nameof(Coa_Description);
	public const string Coa_Parent = nameof(Coa_Parent);
	public const string Coa_Type = nameof(Coa_Type);
	internal static class CustomPresetBillingType
	{
		public const string BillingTypeDescription = nameof(BillingTypeDescription);
	}
	internal static class CustomPresetInvoiceType
	{
		public const string InvoiceTypeDescription = nameof(InvoiceTypeDescription);
	}
	internal static class CustomPresetStatementType
	{
		public const string StatementTypeDescription = nameof(StatementTypeDescription);
	}
	/// <summary>
	/// Declaration order has no effect here. The constants after the nested classes belong to
	/// Columns itself, not to the last nested class.
	/// </summary>
	public const string DTTM_CHG_LTIME = nameof(DTTM_CHG_LTIME);
	public const string Id = nameof(Id);
	public const string NAMOUNT = nameof(NAMOUNT);
	public const string NPAID = nameof(NPAID);
	public const string Name = nameof(Name);
	public const string TTRANSDATE = nameof(TTRANSDATE);
}

/// <summary>
/// Inside EntryTemplates the name Columns means the nested class and hides the top-level Columns,
/// so code here must use a fully qualified name to reach the outer one. Outside it, Columns still
/// means the top-level class.
/// </summary>
internal static class EntryTemplates
{
	internal static class Columns
	{
		public const string Billable = nameof(Billable);
		public const string IsInactive = nameof(IsInactive);
		public const string ItemName = nameof(ItemName);
		public const string Rate = nameof(Rate);
		public const string RefNumber = nameof(RefNumber);
		public const string RefSubNumber = nameof(RefSubNumber);
		public const string TemplateId = nameof(TemplateId);
		public const string UpdatedDate = nameof(UpdatedDate);
	}
	/// <summary>
	/// EntryTemplates.Query, FeeScheduleDetails.Query and FeeSchedules.Query all hold the same
	/// text, so a method given one of them cannot tell by value which class it came from.
	/// </summary>
	public const string Query = nameof(Query);
}

/// <summary>
/// Its nested Columns has TimekeeperId, which resembles Column.TimeKeeperId only in name. The
/// capital K differs, so the two texts are not equal under an ordinal comparison.
/// </summary>
internal static class FeeScheduleDetails
{
	internal static class Columns
	{
		public const string CostRate = nameof(CostRate);
		public const string ScheduleDetailId = nameof(ScheduleDetailId);
		public const string ScheduleId = nameof(ScheduleId);
		public const string StandardRate = nameof(StandardRate);
		public const string TimekeeperId = nameof(TimekeeperId);
		public const string UpdatedDate = nameof(UpdatedDate);
	}
	public const string Query = nameof(Query);
}

/// <summary>
/// The nested Columns classes of FeeSchedules and FeeScheduleDetails both have ScheduleId and
/// UpdatedDate, so those texts are equal across the two. UpdatedDate also equals
/// EntryTemplates.Columns.UpdatedDate.
/// </summary>
internal static class FeeSchedules
{
	internal static class Columns
	{
		public const string IsInactive = nameof(IsInactive);
		public const string ScheduleId = nameof(ScheduleId);
		public const string ScheduleName = nameof(ScheduleName);
		public const string Status = nameof(Status);
		public const string UpdatedDate = nameof(UpdatedDate);
	}
	public const string Query = nameof(Query);
}

internal static class Tables
{
	public const string INVOICE = nameof(INVOICE);
}

/// <summary>
/// The leading double underscore is part of the identifier, so the class is reached as
/// __ListStatement.SqlText while the constant's own text is just SqlText.
/// </summary>
internal static class __ListStatement
{
	public const string SqlText = nameof(SqlText);
}

/// <summary>
/// Coa_IsInactive and Coa_Type_Inactive are kept apart from Columns, which holds Coa_Description,
/// Coa_Parent and Coa_Type. A caller needing all five must draw on both classes.
/// </summary>
internal static class ColumnNames
{
	public const string Coa_IsInactive = nameof(Coa_IsInactive);
	public const string Coa_Type_Inactive = nameof(Coa_Type_Inactive);
}

/// <summary>
/// TimeEntry here and Column.TimeEntryId are separate constants with different text; Database holds
/// only these two names.
/// </summary>
internal static class Database
{
	public const string TimeEntry = nameof(TimeEntry);
	public const string TimeEntryDescriptionTemplate = nameof(TimeEntryDescriptionTemplate);
}

internal static class SQL
{
	/// <summary>
	/// Unlike the constants, From is a method, so its result is computed on each call. nameof(From)
	/// names the method itself, so the result is always From whatever Table is passed, null
	/// included.
	/// </summary>
	public static string From(string Table) => nameof(From);
}
