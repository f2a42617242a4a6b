// The text of this table (column, table and query names of the legacy database) is not in this
// repository. Each constant or property gives its own name; each accessor method gives empty text.
namespace UniversalMigrator.Extract.ProLaw.Legacy
{
	internal partial record ColumnDefinition
	{
		/// <summary>
		/// These are private to ColumnDefinition, so only the other parts of that partial record
		/// can read them; each yields its own name as text.
		/// </summary>
		private const string AWY = nameof(AWY);
		private const string AWZ = nameof(AWZ);
		private const string AXA = nameof(AXA);
		private const string AXB = nameof(AXB);
		private const string AXC = nameof(AXC);
		private const string AXD = nameof(AXD);
		private const string AXE = nameof(AXE);
		private const string AXF = nameof(AXF);
		private const string AXG = nameof(AXG);
		private const string AXH = nameof(AXH);
		private const string AXI = nameof(AXI);
		private const string AXJ = nameof(AXJ);
		private const string AXK = nameof(AXK);
		private const string AXL = nameof(AXL);
		private const string AXM = nameof(AXM);
		private const string AXN = nameof(AXN);
		private const string AXO = nameof(AXO);
		private const string AXP = nameof(AXP);
	}

	internal partial record Contact
	{
		/// <summary>
		/// Likewise private to the parts of the Contact record.
		/// </summary>
		private const string AYH = nameof(AYH);
		private const string AYI = nameof(AYI);
		private const string AYJ = nameof(AYJ);
		private const string AYK = nameof(AYK);
		private const string AYL = nameof(AYL);
		private const string AYM = nameof(AYM);
		private const string AYN = nameof(AYN);
		private const string AYO = nameof(AYO);
		private const string AYP = nameof(AYP);
		private const string AYQ = nameof(AYQ);
		private const string AYR = nameof(AYR);
		private const string AYS = nameof(AYS);
		private const string AYT = nameof(AYT);
		private const string AYU = nameof(AYU);
		private const string AYV = nameof(AYV);
	}

	/// <summary>
	/// Alias subclasses pair a table alias text with get-only properties that each yield a column
	/// name; the static members create each alias once, at type initialization.
	/// </summary>
	internal static class L
	{
		/// <summary>
		/// A table alias: its text is the alias, its members the column names read under it.
		/// </summary>
		internal abstract class Alias(string Text)
		{
			/// <summary>
			/// Returning the text lets an alias be used directly in string interpolation, as
			/// ColumnList.Select does.
			/// </summary>
			public override string ToString() => Text;
		}

		internal static class Parsers
		{
			/// <summary>
			/// Each alias's text is its property's name, so Parsers.ClientCalc prints as
			/// ClientCalc.
			/// </summary>
			public static ClientCalcNames ClientCalc { get; } = new(nameof(ClientCalc));
			public static ContactCompanyNames ContactCompany { get; } = new(nameof(ContactCompany));
			public static ContactPhoneNumberNames ContactPhoneNumber { get; } = new(nameof(ContactPhoneNumber));
			public static ContactPostalAddressNames ContactPostalAddress { get; } = new(nameof(ContactPostalAddress));
			public static CustomPicklistNames CustomPicklist { get; } = new(nameof(CustomPicklist));
			public static CustomPicklistItemNames CustomPicklistItem { get; } = new(nameof(CustomPicklistItem));

			internal sealed class ClientCalcNames(string Text) : Alias(Text)
			{
				/// <summary>
				/// Expression-bodied, so each read returns the same literal; the column name is the
				/// property's own name.
				/// </summary>
				public string Id => nameof(Id);
			}

			internal sealed class ContactCompanyNames(string Text) : Alias(Text)
			{
				public string Id => nameof(Id);
				public string Name => nameof(Name);
			}

			internal sealed class ContactPhoneNumberNames(string Text) : Alias(Text)
			{
				public string Id => nameof(Id);
				public string ContactId => nameof(ContactId);
				public string Number => nameof(Number);
				public string Extension => nameof(Extension);
				public string Type => nameof(Type);
				public string IsMain => nameof(IsMain);
			}

			internal sealed class ContactPostalAddressNames(string Text) : Alias(Text)
			{
				public string Id => nameof(Id);
				public string ContactId => nameof(ContactId);
				public string IsMailing => nameof(IsMailing);
				public string City => nameof(City);
				public string State => nameof(State);
				public string Zip => nameof(Zip);
				public string Country => nameof(Country);
				public string Address => nameof(Address);
				public string AddressType => nameof(AddressType);
			}

			internal sealed class CustomPicklistNames(string Text) : Alias(Text)
			{
				public string Type => nameof(Type);
			}

			internal sealed class CustomPicklistItemNames(string Text) : Alias(Text)
			{
				public string Id => nameof(Id);
				public string Subject => nameof(Subject);
				public string DisplayOrder => nameof(DisplayOrder);
			}
		}

		internal static class Query
		{
			/// <summary>
			/// A comma-separated column list that is qualified with a table alias when selected.
			/// </summary>
			internal sealed class ColumnList(string Columns)
			{
				/// <summary>
				/// Splits the list on commas, trims the pieces and drops empty ones, then prefixes
				/// each with the alias text; e.g. "Id, Name" under ContactCompany gives
				/// "ContactCompany.Id, ContactCompany.Name". A column must hold no comma of its
				/// own, and an empty list gives empty text.
				/// </summary>
				public string Select(Alias Alias)
					=> string.Join(", ", Columns
						.Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)
						.Select(Column => $"{Alias}.{Column}"));
			}

			internal static class Select
			{
				/// <summary>
				/// Each call builds a new ColumnList, one per table in Query.Table, which Select
				/// then qualifies with that table's alias.
				/// </summary>
				public static ColumnList ContactCompany() => new(string.Empty);
				public static ColumnList ContactPhoneNumber() => new(string.Empty);
				public static ColumnList ContactPostalAddress() => new(string.Empty);
				public static ColumnList CustomPicklistItem() => new(string.Empty);
			}

			internal static class Table
			{
				/// <summary>
				/// Table names used beside the aliases of Parsers; each matches a Select method
				/// above by name.
				/// </summary>
				public const string ContactCompany = nameof(ContactCompany);
				public const string ContactPhoneNumber = nameof(ContactPhoneNumber);
				public const string ContactPostalAddress = nameof(ContactPostalAddress);
				public const string CustomPicklistItem = nameof(CustomPicklistItem);
			}
		}

		/// <summary>
		/// Unlike Query.Table, this class holds both plain table name constants and an alias whose
		/// property keeps the pk_id spelling as its text.
		/// </summary>
		internal static class Table
		{
			public const string PersonContact = nameof(PersonContact);
			public const string CompanyContact = nameof(CompanyContact);
			public static ContactIdNames ContactId { get; } = new(nameof(ContactId));

			internal sealed class ContactIdNames(string Text) : Alias(Text)
			{
				/// <summary>
				/// Yields pk_id exactly as spelled, since nameof keeps the identifier's case.
				/// </summary>
				public string pk_id => nameof(pk_id);
			}
		}
	}

	/// <summary>
	/// Plain text constants; as const fields they are compiled into each place that uses them.
	/// </summary>
	internal static class MigrationDbContextPrefixes
	{
		public const string ActivityCode = nameof(ActivityCode);
		public const string ActivityCodeCategory = nameof(ActivityCodeCategory);
		public const string TaskCode = nameof(TaskCode);
		public const string TaskCodeCategory = nameof(TaskCodeCategory);
		public const string MatterCategoryParticipant = nameof(MatterCategoryParticipant);
		public const string MatterCategory = nameof(MatterCategory);
		public const string MatterComponent = nameof(MatterComponent);
		public const string DmsClient = nameof(DmsClient);
		public const string None = nameof(None);
		public const string Dm = nameof(Dm);
		public const string Dms = nameof(Dms);
	}

	/// <summary>
	/// Role names as text; each value equals its member name.
	/// </summary>
	internal static class LegacyRoles
	{
		public const string ResponsibleAttorney = nameof(ResponsibleAttorney);
		public const string OriginatingAttorney = nameof(OriginatingAttorney);
		public const string Client = nameof(Client);
	}

	internal static class Constants
	{
		/// <summary>
		/// Its text is True, with a capital T, as nameof gives it.
		/// </summary>
		public const string True = nameof(True);

		internal static class ProLaw
		{
			/// <summary>
			/// Nested under Constants, so it reads as Constants.ProLaw.SitePrefix.
			/// </summary>
			public const string SitePrefix = nameof(SitePrefix);
		}
	}

	internal static class DataSource
	{
		public const string ODataEndpoint = nameof(ODataEndpoint);
	}

	internal static class HGlobal
	{
		public const string URL = nameof(URL);
		public const string Email = nameof(Email);
	}

	internal static class Polymorphics
	{
		public const string Undefined = nameof(Undefined);
	}

	/// <summary>
	/// Holds a table name and a column name side by side; the column constant keeps its Column_
	/// prefix in its text.
	/// </summary>
	internal static class Tables
	{
		public const string Matter = nameof(Matter);
		public const string Column_Client_Name = nameof(Column_Client_Name);
	}

	internal static class SpecialNames
	{
		public const string Missing = nameof(Missing);
	}
}

namespace UniversalMigrator.Extract.ProLaw
{
	internal abstract partial class Agent<TData, TOptions>
	{
		/// <summary>
		/// Protected consts on the generic base agent: one copy serves every TData and TOptions,
		/// and each derived agent sees them without qualification.
		/// </summary>
		protected const string Unknown = nameof(Unknown);
		protected const string IntakeContact = nameof(IntakeContact);
		protected const string Client = nameof(Client);
	}
}

namespace UniversalMigrator.Extract.ProLaw.Agents
{
	internal partial class CustomObjectCustomFieldDefinitionAgent
	{
		/// <summary>
		/// The accessor methods of the hidden text table.
		/// </summary>
		internal sealed class Texts
		{
			/// <summary>
			/// A single instance, created when Texts is first used, through which who reads every
			/// accessor.
			/// </summary>
			public static Texts Instance { get; } = new();

			/// <summary>
			/// Both accessors return empty text, whatever instance calls them.
			/// </summary>
			public string Null() => string.Empty;
			public string Custom_Field_Definition_Page() => string.Empty;
		}

		/// <summary>
		/// Applies the selector to the single Texts instance; e.g. who(T =&gt; T.Null()) returns
		/// empty text. Being private and static, it serves only the members of
		/// CustomObjectCustomFieldDefinitionAgent.
		/// </summary>
		private static string who(Func<Texts, string> Select) => Select(Texts.Instance);
	}
}
