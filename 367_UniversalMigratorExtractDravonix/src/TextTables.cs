// The text of these tables is not in this repository: the query texts, table and column names of the
// Dravonix reader and the names of its custom fields. Each constant gives its own name, and so does each
// plain-named accessor method.
namespace UniversalMigrator.Extract.Dravonix.Legacy
{
	/// <summary>
	/// The columns that most of the tables share.
	/// </summary>
	internal static class Frame
	{
		/// <summary>
		/// Name tables of the legacy reader: shared columns in Frame, matter and user names in
		/// Strings, extraction rule keys, and resource keys with expense and time columns. They
		/// also hold the SQL and Sql key groups, custom field names, and per-table classes for
		/// addresses, invoices, payment allocations, links, vendors and rate classes. Because
		/// nameof supplies every text, renaming a member changes the name it looks up. The same
		/// text often lives in several classes as separate constants; Oid, for example, is in
		/// Frame, SQL.Columns, EntityAddress and EntityApVendor. C# tells SQL from Sql by case, so
		/// both can sit in one namespace.
		/// </summary>
		public const string Oid = nameof(Oid);
		public const string ContactOid = nameof(ContactOid);
		/// <summary>
		/// Exp_ClientOID and Exp_CaseOID in Resources spell OID in capitals, so their texts differ
		/// from ClientOid and CaseOid here.
		/// </summary>
		public const string ClientOid = nameof(ClientOid);
		public const string CaseOid = nameof(CaseOid);
		public const string PersonOid = nameof(PersonOid);
		/// <summary>
		/// InvoiceNumber differs in text from INVOICE_NO in the invoice tables, so the two are not
		/// interchangeable.
		/// </summary>
		public const string InvoiceNumber = nameof(InvoiceNumber);
		public const string EnteredByOid = nameof(EnteredByOid);
		public const string RecordId = nameof(RecordId);
		/// <summary>
		/// Code, Description and Notes repeat elsewhere with equal texts: Notes in
		/// ParticipatingContactLinkData and Code in EntityApVendor.
		/// </summary>
		public const string Code = nameof(Code);
		public const string Description = nameof(Description);
		public const string Notes = nameof(Notes);
		/// <summary>
		/// PracticeAreaData.DisplayOrder holds the same text as a separate constant.
		/// </summary>
		public const string DisplayOrder = nameof(DisplayOrder);
	}

	/// <summary>
	/// Column names and three query keys, SelectMatterTrustAccountBalances, SelectMatters and
	/// SelectOfficeFromPreSelects, mixed in one alphabetical list.
	/// </summary>
	internal static class Strings
	{
		public const string Alias = nameof(Alias);
		public const string AlternateNumber1 = nameof(AlternateNumber1);
		public const string Balance = nameof(Balance);
		/// <summary>
		/// CaseId and MatterId are separate names, and SQL.Columns and RateClassMatterOverrideData
		/// each have a MatterId of equal text.
		/// </summary>
		public const string CaseId = nameof(CaseId);
		public const string ClientCode = nameof(ClientCode);
		public const string ClientContactId = nameof(ClientContactId);
		public const string ClientName = nameof(ClientName);
		public const string Date_Closed = nameof(Date_Closed);
		public const string Date_Opened = nameof(Date_Opened);
		public const string InvoiceEdiStyleId = nameof(InvoiceEdiStyleId);
		public const string Location = nameof(Location);
		public const string MatterCode = nameof(MatterCode);
		public const string MatterId = nameof(MatterId);
		public const string MatterName = nameof(MatterName);
		/// <summary>
		/// The trailing underscore is part of the text, because nameof copies the identifier
		/// exactly.
		/// </summary>
		public const string Matter_1_ = nameof(Matter_1_);
		public const string OfficeId = nameof(OfficeId);
		public const string OpposingAttorney_Name = nameof(OpposingAttorney_Name);
		public const string PracticeAreaId = nameof(PracticeAreaId);
		public const string RateCode = nameof(RateCode);
		public const string ReferenceCode = nameof(ReferenceCode);
		public const string ReferredBy_Name = nameof(ReferredBy_Name);
		public const string SelectMatterTrustAccountBalances = nameof(SelectMatterTrustAccountBalances);
		public const string SelectMatters = nameof(SelectMatters);
		public const string SelectOfficeFromPreSelects = nameof(SelectOfficeFromPreSelects);
		/// <summary>
		/// There are eight User_ names, and CustomFieldDefinitionPackageDatatypeNames has
		/// Participant_ names for five of them: Assigned, Managing, Primary, ProjectManager and
		/// Secondary.
		/// </summary>
		public const string User_Assigned = nameof(User_Assigned);
		public const string User_Assistant = nameof(User_Assistant);
		public const string User_Managing = nameof(User_Managing);
		public const string User_Originating = nameof(User_Originating);
		public const string User_Primary = nameof(User_Primary);
		public const string User_ProjectManager = nameof(User_ProjectManager);
		public const string User_Responsible = nameof(User_Responsible);
		public const string User_Secondary = nameof(User_Secondary);
	}

	/// <summary>
	/// The four rule classes spell their keys SELECT_All, SelectAll, SelectActive and
	/// SELECT_Active, so each caller must use its own class's member name.
	/// </summary>
	internal static class ArTransactionCategoryExtractionRules
	{
		public const string SELECT_All = nameof(SELECT_All);
	}

	internal static class ArTransaction_InvoicePaymentExtractionRules
	{
		/// <summary>
		/// SelectAll here and SELECT_All in ArTransactionCategoryExtractionRules hold different
		/// texts, differing in case and underscore.
		/// </summary>
		public const string SelectAll = nameof(SelectAll);
	}

	internal static class ContactExtractionRules
	{
		/// <summary>
		/// Likewise, SelectActive and ContactRoleExtractionRules.SELECT_Active differ in text.
		/// </summary>
		public const string SelectActive = nameof(SelectActive);
	}

	internal static class ContactRoleExtractionRules
	{
		public const string SELECT_Active = nameof(SELECT_Active);
	}
}

namespace UniversalMigrator.Extract.Dravonix
{
	/// <summary>
	/// The columns of the expense and time tables.
	/// </summary>
	/// <summary>
	/// The name of this source that goes into the ids of its custom field definitions.
	/// </summary>
	internal static class DatabaseType
	{
		/// <summary>
		/// Since this text follows the identifier, renaming the constant would change every custom
		/// field definition id built from it.
		/// </summary>
		public const string Dravonix = nameof(Dravonix);
	}

	/// <summary>
	/// Starts with two expense list query keys, one for V4 and one for V5, followed by column names
	/// with the prefixes Exp_ and Ts_.
	/// </summary>
	internal static class Resources
	{
		/// <summary>
		/// The V4 and V5 keys are separate, as are the ExpenseActivity_V4 and ExpenseActivity_V5
		/// readers that the database registers.
		/// </summary>
		public const string Dravonix_V4_SQL_Expenses_List = nameof(Dravonix_V4_SQL_Expenses_List);
		public const string Dravonix_V5_SQL_Expenses_List = nameof(Dravonix_V5_SQL_Expenses_List);
		public const string Exp_Alloc = nameof(Exp_Alloc);
		public const string Exp_AllocGroupID = nameof(Exp_AllocGroupID);
		public const string Exp_BillAmt = nameof(Exp_BillAmt);
		public const string Exp_CaseNO = nameof(Exp_CaseNO);
		public const string Exp_CaseOID = nameof(Exp_CaseOID);
		public const string Exp_Check = nameof(Exp_Check);
		public const string Exp_ClNO = nameof(Exp_ClNO);
		public const string Exp_ClientOID = nameof(Exp_ClientOID);
		public const string Exp_Desc1 = nameof(Exp_Desc1);
		public const string Exp_ExpDate = nameof(Exp_ExpDate);
		public const string Exp_ExpDes = nameof(Exp_ExpDes);
		public const string Exp_ExpOID = nameof(Exp_ExpOID);
		public const string Exp_ExpTotEdit = nameof(Exp_ExpTotEdit);
		public const string Exp_ExpTotOrig = nameof(Exp_ExpTotOrig);
		public const string Exp_ExpTypeID = nameof(Exp_ExpTypeID);
		public const string Exp_ID = nameof(Exp_ID);
		public const string Exp_Inv = nameof(Exp_Inv);
		public const string Exp_InvNo = nameof(Exp_InvNo);
		public const string Exp_OffInv = nameof(Exp_OffInv);
		public const string Exp_PaidTo = nameof(Exp_PaidTo);
		public const string Exp_PayID = nameof(Exp_PayID);
		public const string Exp_Phase = nameof(Exp_Phase);
		public const string Exp_PsNO = nameof(Exp_PsNO);
		public const string Exp_PsOID = nameof(Exp_PsOID);
		public const string Exp_RecFrom = nameof(Exp_RecFrom);
		public const string Exp_Task = nameof(Exp_Task);
		public const string Exp_TotBill = nameof(Exp_TotBill);
		public const string Exp_TotalPrice = nameof(Exp_TotalPrice);
		public const string Exp_TotalPriceBill = nameof(Exp_TotalPriceBill);
		public const string Exp_TotalPriceEdit = nameof(Exp_TotalPriceEdit);
		public const string Exp_Units = nameof(Exp_Units);
		public const string Ts_Amount = nameof(Ts_Amount);
		public const string Ts_AmountW = nameof(Ts_AmountW);
		public const string Ts_Date = nameof(Ts_Date);
		public const string Ts_Edited = nameof(Ts_Edited);
		public const string Ts_Type = nameof(Ts_Type);
	}

	/// <summary>
	/// Columns and three DataService groups are nested under the upper-case SQL; the lower-case Sql
	/// class holds other keys.
	/// </summary>
	internal static class SQL
	{
		internal static class Columns
		{
			public const string ClientId = nameof(ClientId);
			/// <summary>
			/// DateValue1 to DateValue8 match Edi_Date_1 to Edi_Date_8 in Fields in count, and
			/// MoneyValue1 to MoneyValue8 match Edi_Money_1 to Edi_Money_8.
			/// </summary>
			public const string DateValue1 = nameof(DateValue1);
			public const string DateValue2 = nameof(DateValue2);
			public const string DateValue3 = nameof(DateValue3);
			public const string DateValue4 = nameof(DateValue4);
			public const string DateValue5 = nameof(DateValue5);
			public const string DateValue6 = nameof(DateValue6);
			public const string DateValue7 = nameof(DateValue7);
			public const string DateValue8 = nameof(DateValue8);
			public const string MatterId = nameof(MatterId);
			public const string MoneyValue1 = nameof(MoneyValue1);
			public const string MoneyValue2 = nameof(MoneyValue2);
			public const string MoneyValue3 = nameof(MoneyValue3);
			public const string MoneyValue4 = nameof(MoneyValue4);
			public const string MoneyValue5 = nameof(MoneyValue5);
			public const string MoneyValue6 = nameof(MoneyValue6);
			public const string MoneyValue7 = nameof(MoneyValue7);
			public const string MoneyValue8 = nameof(MoneyValue8);
			public const string Name = nameof(Name);
			public const string Oid = nameof(Oid);
			public const string ReferenceCode = nameof(ReferenceCode);
			/// <summary>
			/// Listed in text order, so StringValue10 to StringValue19 come before StringValue2;
			/// there are 23 StringValue, 8 DateValue and 8 MoneyValue columns.
			/// </summary>
			public const string StringValue1 = nameof(StringValue1);
			public const string StringValue10 = nameof(StringValue10);
			public const string StringValue11 = nameof(StringValue11);
			public const string StringValue12 = nameof(StringValue12);
			public const string StringValue13 = nameof(StringValue13);
			public const string StringValue14 = nameof(StringValue14);
			public const string StringValue15 = nameof(StringValue15);
			public const string StringValue16 = nameof(StringValue16);
			public const string StringValue17 = nameof(StringValue17);
			public const string StringValue18 = nameof(StringValue18);
			public const string StringValue19 = nameof(StringValue19);
			public const string StringValue2 = nameof(StringValue2);
			public const string StringValue20 = nameof(StringValue20);
			public const string StringValue21 = nameof(StringValue21);
			public const string StringValue22 = nameof(StringValue22);
			public const string StringValue23 = nameof(StringValue23);
			public const string StringValue3 = nameof(StringValue3);
			public const string StringValue4 = nameof(StringValue4);
			public const string StringValue5 = nameof(StringValue5);
			public const string StringValue6 = nameof(StringValue6);
			public const string StringValue7 = nameof(StringValue7);
			public const string StringValue8 = nameof(StringValue8);
			public const string StringValue9 = nameof(StringValue9);
			/// <summary>
			/// Subject repeats with the same text in PracticeAreaData, RateClassData and
			/// ParticipatingContactRoleData.
			/// </summary>
			public const string Style = nameof(Style);
			public const string Subject = nameof(Subject);
		}
		/// <summary>
		/// EdiData, EdiStyle and ExpenseActivityTemplate each expose DataService, and all three
		/// return "DataService"; the class it is called on does not change the text.
		/// </summary>
		internal static class EdiData
		{
			/// <summary>
			/// This is a method, so unlike the constants elsewhere in this file, its text can't be
			/// used in const contexts such as case labels.
			/// </summary>
			public static string DataService() => nameof(DataService);
		}
		internal static class EdiStyle
		{
			public static string DataService() => nameof(DataService);
		}
		internal static class ExpenseActivityTemplate
		{
			public static string DataService() => nameof(DataService);
		}
	}

	/// <summary>
	/// Differs from SQL only by letter case; C# treats them as two classes, so a reference must
	/// match the case exactly.
	/// </summary>
	internal static class Sql
	{
		public const string ApReimburseTypeAC_H = nameof(ApReimburseTypeAC_H);
		public const string ApVoucherDis_H = nameof(ApVoucherDis_H);
		public const string ArTransactionAC_H = nameof(ArTransactionAC_H);
		public const string BillingCodeRule_H = nameof(BillingCodeRule_H);
		public const string ExpRecovery_H = nameof(ExpRecovery_H);
		public const string ExpenseOverride_H = nameof(ExpenseOverride_H);
		public const string Fee_H = nameof(Fee_H);
		public const string FmMasterTaskDetail_H = nameof(FmMasterTaskDetail_H);
		/// <summary>
		/// Unlike the other members of Sql, PhaseCode and TaskCode carry no _H suffix.
		/// </summary>
		public const string PhaseCode = nameof(PhaseCode);
		public const string TaskBudget_H = nameof(TaskBudget_H);
		public const string TaskCode = nameof(TaskCode);
	}

	/// <summary>
	/// Holds Edi_CharString_1 to 24, Edi_Date_1 to 8 and Edi_Money_1 to 8 in text order, so
	/// Edi_CharString_10 comes before Edi_CharString_2.
	/// </summary>
	internal static class Fields
	{
		public const string Edi_CharString_1 = nameof(Edi_CharString_1);
		public const string Edi_CharString_10 = nameof(Edi_CharString_10);
		public const string Edi_CharString_11 = nameof(Edi_CharString_11);
		public const string Edi_CharString_12 = nameof(Edi_CharString_12);
		public const string Edi_CharString_13 = nameof(Edi_CharString_13);
		public const string Edi_CharString_14 = nameof(Edi_CharString_14);
		public const string Edi_CharString_15 = nameof(Edi_CharString_15);
		public const string Edi_CharString_16 = nameof(Edi_CharString_16);
		public const string Edi_CharString_17 = nameof(Edi_CharString_17);
		public const string Edi_CharString_18 = nameof(Edi_CharString_18);
		public const string Edi_CharString_19 = nameof(Edi_CharString_19);
		public const string Edi_CharString_2 = nameof(Edi_CharString_2);
		public const string Edi_CharString_20 = nameof(Edi_CharString_20);
		public const string Edi_CharString_21 = nameof(Edi_CharString_21);
		public const string Edi_CharString_22 = nameof(Edi_CharString_22);
		public const string Edi_CharString_23 = nameof(Edi_CharString_23);
		public const string Edi_CharString_24 = nameof(Edi_CharString_24);
		public const string Edi_CharString_3 = nameof(Edi_CharString_3);
		public const string Edi_CharString_4 = nameof(Edi_CharString_4);
		public const string Edi_CharString_5 = nameof(Edi_CharString_5);
		public const string Edi_CharString_6 = nameof(Edi_CharString_6);
		public const string Edi_CharString_7 = nameof(Edi_CharString_7);
		public const string Edi_CharString_8 = nameof(Edi_CharString_8);
		public const string Edi_CharString_9 = nameof(Edi_CharString_9);
		public const string Edi_Date_1 = nameof(Edi_Date_1);
		public const string Edi_Date_2 = nameof(Edi_Date_2);
		public const string Edi_Date_3 = nameof(Edi_Date_3);
		public const string Edi_Date_4 = nameof(Edi_Date_4);
		public const string Edi_Date_5 = nameof(Edi_Date_5);
		public const string Edi_Date_6 = nameof(Edi_Date_6);
		public const string Edi_Date_7 = nameof(Edi_Date_7);
		public const string Edi_Date_8 = nameof(Edi_Date_8);
		public const string Edi_Money_1 = nameof(Edi_Money_1);
		public const string Edi_Money_2 = nameof(Edi_Money_2);
		public const string Edi_Money_3 = nameof(Edi_Money_3);
		public const string Edi_Money_4 = nameof(Edi_Money_4);
		public const string Edi_Money_5 = nameof(Edi_Money_5);
		public const string Edi_Money_6 = nameof(Edi_Money_6);
		public const string Edi_Money_7 = nameof(Edi_Money_7);
		public const string Edi_Money_8 = nameof(Edi_Money_8);
	}

	/// <summary>
	/// TableName sits beside the columns as a constant of the same kind, and EntityApVendor has a
	/// TableName member with equal text.
	/// </summary>
	internal static class EntityAddress
	{
		public const string TableName = nameof(TableName);
		public const string AddressType = nameof(AddressType);
		public const string AttentionTo = nameof(AttentionTo);
		public const string City = nameof(City);
		public const string Country = nameof(Country);
		public const string Fax = nameof(Fax);
		public const string Label = nameof(Label);
		public const string Oid = nameof(Oid);
		/// <summary>
		/// ParentId and ParentType appear again in ParticipatingContactLinkData as separate
		/// constants.
		/// </summary>
		public const string ParentId = nameof(ParentId);
		public const string ParentType = nameof(ParentType);
		public const string Phone = nameof(Phone);
		public const string PostalCode = nameof(PostalCode);
		public const string Region = nameof(Region);
		public const string Street1 = nameof(Street1);
		public const string Street2 = nameof(Street2);
		public const string Street3 = nameof(Street3);
	}

	/// <summary>
	/// Upper-case names, with taxable and non-taxable pairs for time, fees, costs and expenses,
	/// plus TAX and INTEREST.
	/// </summary>
	internal static class IInvoicePaymentAllocationsTable
	{
		public const string ALLOCATION_GROUP_NO = nameof(ALLOCATION_GROUP_NO);
		public const string CA_OID = nameof(CA_OID);
		public const string CL_OID = nameof(CL_OID);
		public const string COSTS_NONTAXABLE = nameof(COSTS_NONTAXABLE);
		public const string COSTS_TAXABLE = nameof(COSTS_TAXABLE);
		public const string EXPENSES_NONTAXABLE = nameof(EXPENSES_NONTAXABLE);
		public const string EXPENSES_TAXABLE = nameof(EXPENSES_TAXABLE);
		public const string FEES_NONTAXABLE = nameof(FEES_NONTAXABLE);
		public const string FEES_TAXABLE = nameof(FEES_TAXABLE);
		/// <summary>
		/// ID here is written in capitals, while the Data classes below use Id, a different text.
		/// </summary>
		public const string ID = nameof(ID);
		public const string INTEREST = nameof(INTEREST);
		public const string INVOICE_NO = nameof(INVOICE_NO);
		public const string TABLE_NAME = nameof(TABLE_NAME);
		public const string TAX = nameof(TAX);
		public const string TIME_NONTAXABLE = nameof(TIME_NONTAXABLE);
		public const string TIME_TAXABLE = nameof(TIME_TAXABLE);
		public const string US_OID = nameof(US_OID);
	}

	/// <summary>
	/// CA_OID, CL_OID, INVOICE_NO and TABLE_NAME repeat from the allocation table with equal texts;
	/// the value columns end in _VALUE and the tax ones in TAX_VALUE.
	/// </summary>
	internal static class IInvoicesTable
	{
		public const string CA_OID = nameof(CA_OID);
		public const string CL_OID = nameof(CL_OID);
		public const string COSTSTAX_VALUE = nameof(COSTSTAX_VALUE);
		public const string COSTS_VALUE = nameof(COSTS_VALUE);
		public const string EXPENSESTAX_VALUE = nameof(EXPENSESTAX_VALUE);
		public const string EXPENSES_VALUE = nameof(EXPENSES_VALUE);
		public const string FEESTAX_VALUE = nameof(FEESTAX_VALUE);
		public const string FEES_VALUE = nameof(FEES_VALUE);
		public const string INTEREST_VALUE = nameof(INTEREST_VALUE);
		/// <summary>
		/// INVOICE_DATE and INVOICE_STATUS appear only in this table.
		/// </summary>
		public const string INVOICE_DATE = nameof(INVOICE_DATE);
		public const string INVOICE_NO = nameof(INVOICE_NO);
		public const string INVOICE_STATUS = nameof(INVOICE_STATUS);
		public const string TABLE_NAME = nameof(TABLE_NAME);
	}

	/// <summary>
	/// SelectCommand is the query key and the other members are columns;
	/// RateClassMatterOverrideData, PracticeAreaData, RateClassData and
	/// ParticipatingContactRoleData follow the same layout.
	/// </summary>
	internal static class ParticipatingContactLinkData
	{
		public const string ChildId = nameof(ChildId);
		public const string ChildType = nameof(ChildType);
		public const string Id = nameof(Id);
		public const string Notes = nameof(Notes);
		public const string ParentId = nameof(ParentId);
		public const string ParentType = nameof(ParentType);
		public const string ParticipatingContactRoleId = nameof(ParticipatingContactRoleId);
		public const string SelectCommand = nameof(SelectCommand);
		public const string Type = nameof(Type);
	}

	internal static class EntityApVendor
	{
		public const string TableName = nameof(TableName);
		public const string Code = nameof(Code);
		public const string ContactOid = nameof(ContactOid);
		public const string Oid = nameof(Oid);
		/// <summary>
		/// TaxId appears only in this vendor table.
		/// </summary>
		public const string TaxId = nameof(TaxId);
	}

	/// <summary>
	/// Pairs MatterId and UserId with RateClassCode, while Id and SelectCommand follow the shared
	/// layout.
	/// </summary>
	internal static class RateClassMatterOverrideData
	{
		public const string Id = nameof(Id);
		public const string MatterId = nameof(MatterId);
		public const string RateClassCode = nameof(RateClassCode);
		public const string SelectCommand = nameof(SelectCommand);
		public const string UserId = nameof(UserId);
	}

	internal static class PracticeAreaData
	{
		public const string DisplayOrder = nameof(DisplayOrder);
		public const string Id = nameof(Id);
		/// <summary>
		/// ReferenceCode repeats with equal text in Strings, SQL.Columns and RateClassData.
		/// </summary>
		public const string ReferenceCode = nameof(ReferenceCode);
		public const string SelectCommand = nameof(SelectCommand);
		public const string Subject = nameof(Subject);
	}

	/// <summary>
	/// Five Participant_ names that match five of the User_ suffixes in Strings; renaming one
	/// changes its custom field name.
	/// </summary>
	internal static class CustomFieldDefinitionPackageDatatypeNames
	{
		public const string Participant_Assigned = nameof(Participant_Assigned);
		public const string Participant_Managing = nameof(Participant_Managing);
		public const string Participant_Primary = nameof(Participant_Primary);
		public const string Participant_ProjectManager = nameof(Participant_ProjectManager);
		public const string Participant_Secondary = nameof(Participant_Secondary);
	}

	/// <summary>
	/// Has the same members as PracticeAreaData except DisplayOrder.
	/// </summary>
	internal static class RateClassData
	{
		public const string Id = nameof(Id);
		public const string ReferenceCode = nameof(ReferenceCode);
		public const string SelectCommand = nameof(SelectCommand);
		public const string Subject = nameof(Subject);
	}

	/// <summary>
	/// The smallest of the Data classes: an Id, its query key and a Subject.
	/// </summary>
	internal static class ParticipatingContactRoleData
	{
		public const string Id = nameof(Id);
		public const string SelectCommand = nameof(SelectCommand);
		public const string Subject = nameof(Subject);
	}
}
