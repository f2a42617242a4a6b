// The text of this table is not in this repository: the PracticeEvolve query texts and column
// names, the id prefixes and namespaces, the legacy categories and fields, the subjects of the
// custom field definitions, the contact detail markers and the localized type names. Each member
// gives its own name.

namespace PracticeEvolve
{
	internal static class Constants
	{
		// Queries
		public const string PET_LedgerEntry_List = nameof(PET_LedgerEntry_List);
		public const string PET_MatterAssociate_List = nameof(PET_MatterAssociate_List);
		public const string PET_MatterProperty_Value_List = nameof(PET_MatterProperty_Value_List);
		public const string PET_Matter_List = nameof(PET_Matter_List);

		// Columns
		public const string _Amount = nameof(_Amount);
		public const string _ClientReference = nameof(_ClientReference);
		public const string _Client_Id = nameof(_Client_Id);
		public const string _DisbursementSet_Id = nameof(_DisbursementSet_Id);
		public const string _Entity_Id = nameof(_Entity_Id);
		public const string _Id = nameof(_Id);
		public const string _Invoice_Id = nameof(_Invoice_Id);
		public const string _IsDebit = nameof(_IsDebit);
		public const string _IsReversal = nameof(_IsReversal);
		public const string _ItemDate = nameof(_ItemDate);
		public const string _JournalEntry_Id = nameof(_JournalEntry_Id);
		public const string _Ledger_Id = nameof(_Ledger_Id);
		public const string _MatterDescription = nameof(_MatterDescription);
		public const string _MatterStatus = nameof(_MatterStatus);
		public const string _Matter_Id = nameof(_Matter_Id);
		public const string _ReferenceCode = nameof(_ReferenceCode);
		public const string _Subject = nameof(_Subject);
		public const string _Transaction_Id = nameof(_Transaction_Id);
		public const string _Type = nameof(_Type);
		public const string _Type_Id = nameof(_Type_Id);
	}
}

namespace UniversalMigrator.Extract.PracticeEvolve
{
	/// <summary>The localized names shown in output reports.</summary>
	internal static class PracticeEvolve
	{
		public const string LocalizedFriendlyTypeNameIndividual = nameof(LocalizedFriendlyTypeNameIndividual);
	}

	/// <summary>The id prefix of the client associations.</summary>
	internal static class Program
	{
		public const string SlowSafetyDanceCode = nameof(SlowSafetyDanceCode);
	}

	/// <summary>The id prefixes of the relations between employees and clients or matters.</summary>
	internal static class Keys
	{
		public const string ContactRelatedEntity = nameof(ContactRelatedEntity);
		public const string MatterParticipatingEntity = nameof(MatterParticipatingEntity);
	}

	internal abstract partial class Agent<TData, TOptions>
	{
		// The id namespaces of the packets made from client labels and client property values.
		protected static string CategoryParticipatingContactNamespace { get; } = nameof(CategoryParticipatingContactNamespace);
		protected static string CustomFieldValueNamespace { get; } = nameof(CustomFieldValueNamespace);

		// The subjects of the custom field definitions that hold the client and supplier columns.
		protected static string PracticeEvolve_Client_ClientNumber { get; } = nameof(PracticeEvolve_Client_ClientNumber);
		protected static string PracticeEvolve_Supplier_AccountNumber { get; } = nameof(PracticeEvolve_Supplier_AccountNumber);
		protected static string PracticeEvolve_Supplier_BsbCode { get; } = nameof(PracticeEvolve_Supplier_BsbCode);
		protected static string PracticeEvolve_Supplier_AccountName { get; } = nameof(PracticeEvolve_Supplier_AccountName);
		protected static string PracticeEvolve_Supplier_FinancialInstitution { get; } = nameof(PracticeEvolve_Supplier_FinancialInstitution);
		protected static string PracticeEvolve_Supplier_ReferenceCode { get; } = nameof(PracticeEvolve_Supplier_ReferenceCode);
		protected static string PracticeEvolve_Supplier_TaxFileNumber { get; } = nameof(PracticeEvolve_Supplier_TaxFileNumber);
		protected static string PracticeEvolve_Supplier_BusinessType { get; } = nameof(PracticeEvolve_Supplier_BusinessType);
	}

	/// <summary>The legacy categories, fields and keys that target ids and custom fields are built from.</summary>
	internal static class LegacyValues
	{
		internal static class Category
		{
			public const string Client = nameof(Client);
			public const string Supplier = nameof(Supplier);
		}

		internal static class Field
		{
			public const string Client_ClientNumber = nameof(Client_ClientNumber);
			public const string Supplier_BankAccountTypesFinancialInstitution = nameof(Supplier_BankAccountTypesFinancialInstitution);
			public const string Supplier_BankAccountsAccountName = nameof(Supplier_BankAccountsAccountName);
			public const string Supplier_BankAccountsBankAccountNumber = nameof(Supplier_BankAccountsBankAccountNumber);
			public const string Supplier_BankAccountsBsbCode = nameof(Supplier_BankAccountsBsbCode);
			public const string Supplier_BusinessType = nameof(Supplier_BusinessType);
			public const string Supplier_ReferenceCode = nameof(Supplier_ReferenceCode);
			public const string Supplier_TaxFileNumber = nameof(Supplier_TaxFileNumber);
		}

		internal static class Key
		{
			public const string User = nameof(User);
		}
	}

	/// <summary>The id prefixes of the target records, one for each legacy record kind.</summary>
	internal static class DestinationValues
	{
		internal static class Prefix
		{
			public const string Client = nameof(Client);
			public const string Disbursement = nameof(Disbursement);
			public const string DisbursementCategory = nameof(DisbursementCategory);
			public const string DocumentPacket = nameof(DocumentPacket);
			public const string Employee = nameof(Employee);
			public const string Entity = nameof(Entity);
			public const string Invoice = nameof(Invoice);
			public const string InvoiceAllocation = nameof(InvoiceAllocation);
			public const string InvoiceItem = nameof(InvoiceItem);
			public const string JalravelMap = nameof(JalravelMap);
			public const string Label = nameof(Label);
			public const string Matter = nameof(Matter);
			public const string Property = nameof(Property);
			public const string PropertyValue = nameof(PropertyValue);
			public const string RateClass = nameof(RateClass);
			public const string Role = nameof(Role);
			public const string Supplier = nameof(Supplier);
			public const string TaskEntry = nameof(TaskEntry);
			public const string TaskEntryType = nameof(TaskEntryType);
			public const string User = nameof(User);
			public const string WorkItemEntry = nameof(WorkItemEntry);
		}
	}
}

namespace UniversalMigrator.Extract.PracticeEvolve.Legacy
{
	/// <summary>The markers in a contact detail's subject that tell its kind.</summary>
	internal static class Discriminator
	{
		public const string Email = nameof(Email);
	}
}

namespace UniversalMigrator.Extract.PracticeEvolve.Agents
{
	/// <summary>The id prefixes of the matter participants and matter custom field values.</summary>
	internal static class a
	{
		public const string MatterParticipatingEntity = nameof(MatterParticipatingEntity);
		public const string MatterCustomFieldValue = nameof(MatterCustomFieldValue);
	}
}
