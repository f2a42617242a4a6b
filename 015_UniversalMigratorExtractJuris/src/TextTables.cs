// The text of these tables is not in this repository: the column, table and query names of the Juris
// reader, the id prefixes and keys of its agents and the subjects and kinds they write. Each constant
// or property gives its own name (a table's own name where it stands in a query).
namespace UniversalMigrator.Extract.Juris.Legacy
{
	internal partial record User
	{
		private static class Fields
		{
			public const string Id = nameof(Id);
			public const string Code = nameof(Code);
			public const string FirstName = nameof(FirstName);
			public const string MiddleName = nameof(MiddleName);
			public const string LastName = nameof(LastName);
			public const string Initials = nameof(Initials);
			public const string EmailAddress = nameof(EmailAddress);
			public const string IsActive = nameof(IsActive);
			public const string Password = nameof(Password);
		}
	}

	internal partial record TextSnippet
	{
		private static class Fields
		{
			public const string ReferenceCode = nameof(ReferenceCode);
			public const string Subject = nameof(Subject);
			public const string Description = nameof(Description);
		}
	}

	internal partial record Vendor
	{
		private static class Fields
		{
			public const string Id = nameof(Id);
			public const string Code = nameof(Code);
			public const string Name = nameof(Name);
			public const string Address = nameof(Address);
			public const string City = nameof(City);
			public const string Region = nameof(Region);
			public const string PostalCode = nameof(PostalCode);
			public const string Country = nameof(Country);
			public const string Contact = nameof(Contact);
			public const string PhoneNumber = nameof(PhoneNumber);
			public const string FaxNumber = nameof(FaxNumber);
			public const string ReferenceNumber = nameof(ReferenceNumber);
		}
	}

	internal partial record VendorNote
	{
		private static class Fields
		{
			public const string VendorId = nameof(VendorId);
			public const string Subject = nameof(Subject);
			public const string Description = nameof(Description);
		}
	}

	internal static partial class MetaFieldNames
	{
		public const string Id = nameof(Id);
		public const string MetaTableId = nameof(MetaTableId);
		public const string DisplayOrder = nameof(DisplayOrder);
		public const string Name = nameof(Name);
		public const string Subject = nameof(Subject);
		public const string Description = nameof(Description);
		public const string ListSql = nameof(ListSql);
	}

	internal static partial class MetaTableNames
	{
		public const string Id = nameof(Id);
		public const string Name = nameof(Name);
		public const string DisplayName = nameof(DisplayName);
		public const string Description = nameof(Description);
		public const string ListSql = nameof(ListSql);
	}

	internal static class MetaFieldIsUdfNames
	{
		public const string Id = nameof(Id);
		public const string UdfName = nameof(UdfName);
		public const string ListSql = nameof(ListSql);
	}

	internal static class SysParamNames
	{
		public const string Name = nameof(Name);
		public const string Value_Long = nameof(Value_Long);
		public const string Value_String = nameof(Value_String);
		public const string ListSql = nameof(ListSql);
	}

	/// <summary>
	/// The tables of the accounting side, each with the columns that the records read; a table
	/// stands in a query as its own name.
	/// </summary>
	internal static class SourceLegacyCategories
	{
		public static PM00201Table PM00201 { get; } = new();
		public static PM00301Table PM00301 { get; } = new();
		public static PM00400Table PM00400 { get; } = new();
		public static PM10100Table PM10100 { get; } = new();
		public static SY00200Table SY00200 { get; } = new();
		public static SY04300Table SY04300 { get; } = new();
		public static SY05400Table SY05400 { get; } = new();

		internal sealed class PM00201Table
		{
			public string MATTNOTE => nameof(MATTNOTE);
			public string NOTEINDX => nameof(NOTEINDX);
			public string NOTE_200 => nameof(NOTE_200);
			public override string ToString() => nameof(PM00201);
		}

		internal sealed class PM00301Table
		{
			public string MATTERNUMBER => nameof(MATTERNUMBER);
			public string EMPLOYID => nameof(EMPLOYID);
			public string PERCENTAGE => nameof(PERCENTAGE);
			public override string ToString() => nameof(PM00301);
		}

		internal sealed class PM00400Table
		{
			public string MATTERNUMBER => nameof(MATTERNUMBER);
			public string CLIENTID => nameof(CLIENTID);
			public string CASHBALANCE => nameof(CASHBALANCE);
			public override string ToString() => nameof(PM00400);
		}

		internal sealed class PM10100Table
		{
			public string BILLRATETXID => nameof(BILLRATETXID);
			public string EMPLOYID => nameof(EMPLOYID);
			public string BILLINGRATE => nameof(BILLINGRATE);
			public override string ToString() => nameof(PM10100);
		}

		internal sealed class SY00200Table
		{
			public string LOCATNID => nameof(LOCATNID);
			public string LOCATDSC => nameof(LOCATDSC);
			public override string ToString() => nameof(SY00200);
		}

		internal sealed class SY04300Table
		{
			public string INDEXID => nameof(INDEXID);
			public string DSCRIPTN => nameof(DSCRIPTN);
			public override string ToString() => nameof(SY04300);
		}

		internal sealed class SY05400Table
		{
			public string BILLRATETXID => nameof(BILLRATETXID);
			public string DESCRIPTN => nameof(DESCRIPTN);
			public string INACTIVE => nameof(INACTIVE);
			public override string ToString() => nameof(SY05400);
		}
	}
}

namespace UniversalMigrator.Extract.Juris.Agents
{
	internal abstract partial class Agent<TData, TOptions>
	{
		/// <summary>
		/// The keys that keep a vendor's notes, phone and fax apart.
		/// </summary>
		protected const string VendorIdNote = nameof(VendorIdNote);
		protected const string VendorIdPhoneHome = nameof(VendorIdPhoneHome);
		protected const string VendorIdPhoneWork = nameof(VendorIdPhoneWork);

		/// <summary>
		/// The texts of the entry kinds that the expense agents key their entries by.
		/// </summary>
		protected SourceTexts Source { get; } = new();

		protected sealed class SourceTexts
		{
			public ImmutableArray<string> EntryType { get; } = [$"{nameof(EntryType)}0", $"{nameof(EntryType)}1", $"{nameof(EntryType)}2"];
		}
	}

	/// <summary>
	/// The kinds that the bank account agent gives its accounts.
	/// </summary>
	internal static class Strings
	{
		public const string GenericBankAccountGeneralSpaceOperatingKind = nameof(GenericBankAccountGeneralSpaceOperatingKind);
		public const string GenericBankAccountSpaceTrustKind = nameof(GenericBankAccountSpaceTrustKind);
		public const string GenericBankAccountSpaceOtherKind = nameof(GenericBankAccountSpaceOtherKind);
	}

	/// <summary>
	/// The subjects that the agents give their records.
	/// </summary>
	internal static class Subjects
	{
		public const string ContactAddress = nameof(ContactAddress);
	}

	/// <summary>
	/// The keys of the ledgers that the time entries stand in.
	/// </summary>
	internal static class IArTransactionsLedgerArchiveAgent
	{
		public const string Id = nameof(IArTransactionsLedgerArchiveAgent);
	}

	internal static class IArTransactionsLedgerArchiveDataAgent
	{
		public const string Id = nameof(IArTransactionsLedgerArchiveDataAgent);
	}

	internal static class ITimeBillingLedgerArchiveAgent
	{
		public const string Id = nameof(ITimeBillingLedgerArchiveAgent);
	}

	internal static class IUnbilledTransactionsLedgerArchiveAgent
	{
		public const string Id = nameof(IUnbilledTransactionsLedgerArchiveAgent);
	}
}
