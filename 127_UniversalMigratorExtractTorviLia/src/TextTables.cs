// The text of this table is not in this repository: the queries, table and column names, field ids,
// id prefixes and labels of the TorviLia reader and agents. Each constant gives its own name.

namespace UniversalMigrator.Storage.Legacy
{
	/// <summary>
	/// The tables and columns of the matter custom field rows (the rows import these classes with a
	/// static using).
	/// </summary>
	internal static class Columns
	{
		internal static class MatterCustomFieldValue
		{
			public const string TableName = nameof(TableName);
			public const string RecordType = nameof(RecordType);
			public const string TabName = nameof(TabName);
			public const string CustomFieldCode = nameof(CustomFieldCode);
			public const string Subject = nameof(Subject);
			public const string DisplayOrder = nameof(DisplayOrder);
			public const string Field_Type = nameof(Field_Type);
			public const string ValueAmount = nameof(ValueAmount);
			public const string ValueLookkupFK = nameof(ValueLookkupFK);
			public const string ValueTextLookupFK = nameof(ValueTextLookupFK);
			public const string ValueDate_Epoch = nameof(ValueDate_Epoch);
			public const string ReferenceKey = nameof(ReferenceKey);
			public const string ReferenceSuffix = nameof(ReferenceSuffix);
			public const string ReferenceAction = nameof(ReferenceAction);
			public const string CreatedBy = nameof(CreatedBy);
			public const string UpdatedBy = nameof(UpdatedBy);
			public const string DateCreated_Epoch = nameof(DateCreated_Epoch);
			public const string DateUpdated_Epoch = nameof(DateUpdated_Epoch);
		}

		internal static class MatterCustomFieldTextValue
		{
			public const string TableName = nameof(TableName);
			public const string RecordType = nameof(RecordType);
			public const string StringCode = nameof(StringCode);
			public const string ValueKey = nameof(ValueKey);
			public const string DisplayOrder = nameof(DisplayOrder);
			public const string Value = nameof(Value);
		}

		internal static class MatterCustomPreset
		{
			public const string TableName = nameof(TableName);
			public const string RecordType = nameof(RecordType);
			public const string CustomFieldKey = nameof(CustomFieldKey);
			public const string OptionValueKey = nameof(OptionValueKey);
			public const string Subject = nameof(Subject);
			public const string IsActive = nameof(IsActive);
		}
	}
}

namespace UniversalMigrator.Extract.TorviLia.Legacy
{
	/// <summary>The query heads that the custom field and vendor rows name without a class (imported with a static using by the project).</summary>
	internal static class LegacyQueries
	{
		public const string SELECT = nameof(SELECT);
		public const string ORDER_BY_Id = nameof(ORDER_BY_Id);
	}

	/// <summary>
	/// The id prefixes and kind labels that the agents name without a class (imported with a static
	/// using by the project).
	/// </summary>
	internal static class AgentTexts
	{
		/// <summary>The first part of a matter note's id.</summary>
		public const string BinaryPacket = nameof(BinaryPacket);

		/// <summary>The kind of a client on the parent side of its links to its attorneys.</summary>
		public const string FieldKind_Client = nameof(FieldKind_Client);
	}

	/// <summary>The query words, tables and columns of the invoice and matter rows.</summary>
	internal static class SqlConstants
	{
		public const string SELECT = nameof(SELECT);
		public const string ChargeDate = nameof(ChargeDate);
		public const string DisplayOrder = nameof(DisplayOrder);
		public const string Invoice = nameof(Invoice);
		public const string InvoiceItem_Amount = nameof(InvoiceItem_Amount);
		public const string InvoiceMatter = nameof(InvoiceMatter);
		public const string InvoiceMatter_ClientId = nameof(InvoiceMatter_ClientId);
		public const string InvoiceMatter_Invoice_Id = nameof(InvoiceMatter_Invoice_Id);
		public const string InvoiceMatter_MatterId = nameof(InvoiceMatter_MatterId);
		public const string Invoice_Id = nameof(Invoice_Id);
		public const string MatterCategory = nameof(MatterCategory);
		public const string MatterClient = nameof(MatterClient);
		public const string MatterClient_ClientId = nameof(MatterClient_ClientId);
		public const string MatterClient_Client_Id = nameof(MatterClient_Client_Id);
		public const string MatterClient_MatterId = nameof(MatterClient_MatterId);
		public const string MatterClient_Matter_BillingAttorney = nameof(MatterClient_Matter_BillingAttorney);
		public const string MatterClient_Matter_CloseDate = nameof(MatterClient_Matter_CloseDate);
		public const string MatterClient_Matter_Description = nameof(MatterClient_Matter_Description);
		public const string MatterClient_Matter_Fax = nameof(MatterClient_Matter_Fax);
		public const string MatterClient_Matter_Id = nameof(MatterClient_Matter_Id);
		public const string MatterClient_Matter_LastBilledDate = nameof(MatterClient_Matter_LastBilledDate);
		public const string MatterClient_Matter_LastReceiptsDate = nameof(MatterClient_Matter_LastReceiptsDate);
		public const string MatterClient_Matter_MatterId = nameof(MatterClient_Matter_MatterId);
		public const string MatterClient_Matter_OpenDate = nameof(MatterClient_Matter_OpenDate);
		public const string MatterClient_Matter_OriginatingAttorney = nameof(MatterClient_Matter_OriginatingAttorney);
		public const string MatterClient_Matter_OtherAttorney = nameof(MatterClient_Matter_OtherAttorney);
		public const string MatterClient_Matter_RateReviewDate = nameof(MatterClient_Matter_RateReviewDate);
		public const string MatterClient_Matter_ReportingAttorney = nameof(MatterClient_Matter_ReportingAttorney);
		public const string MatterClient_Matter_ResponsibleAttorney = nameof(MatterClient_Matter_ResponsibleAttorney);
		public const string MatterClient_Matter_Telephone = nameof(MatterClient_Matter_Telephone);
		public const string MatterClient_Matter_Telephone_Intern = nameof(MatterClient_Matter_Telephone_Intern);
		public const string MatterClient_Matter_UnknownDate = nameof(MatterClient_Matter_UnknownDate);
		public const string Matter_Id = nameof(Matter_Id);
		public const string TransactionType = nameof(TransactionType);
		public const string TransactionTypeCode = nameof(TransactionTypeCode);
	}

	/// <summary>
	/// The queries and columns of the rows that this part adds (users, logins, invoices, calendar
	/// entries, accounts, clients, custom options and types, e-mail addresses).
	/// </summary>
	internal static class TorviLiaQueries
	{
		public const string User_ListAsync = nameof(User_ListAsync);
		public const string Username_ListAsync = nameof(Username_ListAsync);
		public const string Invoice_ListAsync = nameof(Invoice_ListAsync);
		public const string CalendarEntry_ListAsync = nameof(CalendarEntry_ListAsync);
		public const string ChartOfAccount_ListAsync = nameof(ChartOfAccount_ListAsync);
		public const string ContactClient_ListAsync = nameof(ContactClient_ListAsync);
		public const string CustomOptionDefinition_ListAsync = nameof(CustomOptionDefinition_ListAsync);
		public const string CustomFieldType_ListAsync = nameof(CustomFieldType_ListAsync);
		public const string Email_Address_ListAsync = nameof(Email_Address_ListAsync);

		internal static class Columns
		{
			public const string Id = nameof(Id);
			public const string User_Name = nameof(User_Name);
			public const string ReferenceCode = nameof(ReferenceCode);
			public const string FullName_Report = nameof(FullName_Report);
			public const string FullName_Invoice = nameof(FullName_Invoice);
			public const string FirstName = nameof(FirstName);
			public const string MiddleInitial = nameof(MiddleInitial);
			public const string LastName = nameof(LastName);
			public const string Phone = nameof(Phone);
			public const string Phone_Extension = nameof(Phone_Extension);
			public const string Phone_Fax = nameof(Phone_Fax);
			public const string Fax = nameof(Fax);
			public const string DateOfBirth = nameof(DateOfBirth);
			public const string Date_Hired = nameof(Date_Hired);
			public const string DateOfTermination = nameof(DateOfTermination);
			public const string DateOfGraduation = nameof(DateOfGraduation);
			public const string Location = nameof(Location);
			public const string Department = nameof(Department);
			public const string Information_1 = nameof(Information_1);
			public const string Information_2 = nameof(Information_2);
			public const string Information_3 = nameof(Information_3);
			public const string Information_4 = nameof(Information_4);
			public const string Information_5 = nameof(Information_5);
			public const string UserCategoryId = nameof(UserCategoryId);
			public const string ClientId = nameof(ClientId);
			public const string MatterId = nameof(MatterId);
			public const string Matter_Id = nameof(Matter_Id);
			public const string Invoice_Id = nameof(Invoice_Id);
			public const string IsAllDay = nameof(IsAllDay);
			public const string Date_From = nameof(Date_From);
			public const string Time_From = nameof(Time_From);
			public const string Subject = nameof(Subject);
			public const string Description = nameof(Description);
			public const string Account_Number = nameof(Account_Number);
			public const string Account_Sub = nameof(Account_Sub);
			public const string Account_Kind = nameof(Account_Kind);
			public const string Inactive = nameof(Inactive);
			public const string Updated_By = nameof(Updated_By);
			public const string Full_Name = nameof(Full_Name);
			public const string OriginatingAttorney = nameof(OriginatingAttorney);
			public const string ResponsibleAttorney = nameof(ResponsibleAttorney);
			public const string BillingAttorney = nameof(BillingAttorney);
			public const string ReportingAttorney = nameof(ReportingAttorney);
			public const string OtherAttorney = nameof(OtherAttorney);
			public const string Field_Id = nameof(Field_Id);
			public const string Option_Id = nameof(Option_Id);
			public const string Parent = nameof(Parent);
			public const string Parent_Id_1 = nameof(Parent_Id_1);
			public const string Parent_Id_2 = nameof(Parent_Id_2);
			public const string Address = nameof(Address);
			public const string Field_Kind = nameof(Field_Kind);
			public const string Matter_Country = nameof(Matter_Country);
			public const string Matter_Firm = nameof(Matter_Firm);
			public const string Matter_File = nameof(Matter_File);
		}
	}

	/// <summary>
	/// The source's custom field ids of its option lists, which the option agents filter by and the
	/// ids of their presets begin with.
	/// </summary>
	internal static class CustomOptionDefinitions
	{
		public const string ACodes = nameof(ACodes);
		public const string LCodes = nameof(LCodes);
		public const string UserCategory = nameof(UserCategory);
		public const string UserDepartments = nameof(UserDepartments);
		public const string MaillingLists = nameof(MaillingLists);
		public const string CustomFieldDefinitionName = nameof(CustomFieldDefinitionName);
		public const string MatterCustomFieldDefinitionName = nameof(MatterCustomFieldDefinitionName);
	}

	/// <summary>The id prefixes of the contacts, addresses and options that the agents write.</summary>
	internal static class Types
	{
		public const string Client = nameof(Client);
		public const string Postal = nameof(Postal);
		public const string PostalAddress = nameof(PostalAddress);
		public const string Vendor = nameof(Vendor);
		public const string StandardOptionDefinition = nameof(StandardOptionDefinition);
		public const string CustomOption = nameof(CustomOption);
		public const string StaticContactCategory = nameof(StaticContactCategory);
	}

	/// <summary>The id parts of the numbers derived from a postal address.</summary>
	internal static class ContactPostalAddressDerivativeAbbreviation
	{
		public const string Phone = nameof(Phone);
		public const string Phone_International = nameof(Phone_International);
		public const string Fax = nameof(Fax);
		public const string Derived = nameof(Derived);
	}

	/// <summary>
	/// The display order that marks a prospect's postal address. Its value is not in this
	/// repository; -1, which no stored sort order takes, stands for it.
	/// </summary>
	internal static class DefaultValues
	{
		public const long DisplayOrder = -1;
	}

	/// <summary>The client and postal address columns of the postal address rows.</summary>
	internal static class Client_And_Client_Id
	{
		public const string Id_1 = nameof(Id_1);
		public const string Id_2 = nameof(Id_2);
		public const string Client_Id = nameof(Client_Id);
		public const string Contact_Id = nameof(Contact_Id);
		public const string Contact_Postal_Id = nameof(Contact_Postal_Id);
		public const string Full_Name = nameof(Full_Name);
		public const string First_Name = nameof(First_Name);
		public const string Last_Name = nameof(Last_Name);
	}

	/// <summary>The client and postal address columns of the mailing list rows.</summary>
	internal static class CALP_Client_And_Client_Id
	{
		public const string Client_Id = nameof(Client_Id);
		public const string Contact_Id = nameof(Contact_Id);
		public const string Contact_Postal_Id = nameof(Contact_Postal_Id);
	}

	/// <summary>The mailing list columns of the mailing list rows.</summary>
	internal static class CMLP_Client_And_Client_Id
	{
		public const string Contact_Mailing_List_Id = nameof(Contact_Mailing_List_Id);
		public const string Mailing_List_Code = nameof(Mailing_List_Code);
		public const string Display_Order = nameof(Display_Order);
		public const string Location = nameof(Location);
	}

	/// <summary>The audit columns that the rows share.</summary>
	internal static class UserRecordBase
	{
		public const string Created_By_User_Id = nameof(Created_By_User_Id);
		public const string Created_At = nameof(Created_At);
	}

}

