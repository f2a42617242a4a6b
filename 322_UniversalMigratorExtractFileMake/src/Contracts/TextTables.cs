// The text of these tables (the legacy tables' names, queries and columns, the id prefixes, the link
// roles and the default names) is not in this repository; each constant or property gives its own
// name, and each accessor of the obfuscated table gives empty text.

namespace UniversalMigrator.Extract.FileMakerPro.Contracts
{
	/// <summary>
	/// Texts that the agents read without naming their class.
	/// </summary>
	internal static class TextTables
	{
		/// <summary>
		/// The version part of the gender and language id prefixes.
		/// </summary>
		public const string VersionMarker = nameof(VersionMarker);
	}
}

namespace UniversalMigrator.Extract.FileMakerPro.Legacy
{
	/// <summary>
	/// The Activities table and the columns that its rows read.
	/// </summary>
	internal static class Activities
	{
		public const string AccountId = nameof(AccountId);
		public const string CC_ContactId = nameof(CC_ContactId);
		public const string ContactId = nameof(ContactId);
		public const string Date_From = nameof(Date_From);
		public const string Date_Till = nameof(Date_Till);
		public const string Description = nameof(Description);
		public const string Due_At = nameof(Due_At);
		public const string ExtendedById = nameof(ExtendedById);
		public const string Location = nameof(Location);
		public const string PercentComplete = nameof(PercentComplete);
		public const string Priority = nameof(Priority);
		public const string Subject = nameof(Subject);
		public const string TF_ContactId = nameof(TF_ContactId);

		internal static class _
		{
			public const string Table = nameof(Table);
		}
	}

	/// <summary>
	/// The Accounts table and the columns that its rows read.
	/// </summary>
	internal static class Accounts
	{
		public const string ContactId = nameof(ContactId);
		public const string UserName = nameof(UserName);

		internal static class _
		{
			public const string Table = nameof(Table);
		}
	}

	/// <summary>
	/// The Claims table and the columns that its rows read.
	/// </summary>
	internal static class Claims
	{
		public const string ParentContactId = nameof(ParentContactId);
		public const string Value = nameof(Value);

		internal static class _
		{
			public const string Table = nameof(Table);
			public const string SchemaTable = nameof(SchemaTable);
		}
	}

	/// <summary>
	/// The Categories table and the columns that its rows read.
	/// </summary>
	internal static class Categories
	{
		public const string Subject = nameof(Subject);

		internal static class _
		{
			public const string Table = nameof(Table);
			public const string SchemaTable = nameof(SchemaTable);
		}
	}

	/// <summary>
	/// The ActivityLetters table and the columns that its rows read.
	/// </summary>
	internal static class ActivityLetters
	{
		public const string Type = nameof(Type);

		internal static class _
		{
			public const string Table = nameof(Table);
			public const string SchemaTable = nameof(SchemaTable);
		}
	}

	/// <summary>
	/// The ActivityEventItems table and the columns that its rows read.
	/// </summary>
	internal static class ActivityEventItems
	{
		public const string Status = nameof(Status);

		internal static class _
		{
			public const string Table = nameof(Table);
			public const string SchemaTable = nameof(SchemaTable);
		}
	}

	/// <summary>
	/// The ActivityMessages table and the columns that its rows read.
	/// </summary>
	internal static class ActivityMessages
	{
		internal static class _
		{
			public const string Table = nameof(Table);
			public const string SchemaTable = nameof(SchemaTable);
		}
	}

	/// <summary>
	/// The ActivityPhoneCalls table and the columns that its rows read.
	/// </summary>
	internal static class ActivityPhoneCalls
	{
		internal static class _
		{
			public const string Table = nameof(Table);
			public const string SchemaTable = nameof(SchemaTable);
		}
	}

	/// <summary>
	/// The ActivityTaskEntries table and the columns that its rows read.
	/// </summary>
	internal static class ActivityTaskEntries
	{
		internal static class _
		{
			public const string Table = nameof(Table);
			public const string SchemaTable = nameof(SchemaTable);
		}
	}
	/// <summary>
	/// The queries of the contact address tables and the columns that their rows read.
	/// </summary>
	internal static class SourceColumns
	{
		public const string City = nameof(City);
		public const string ContactPhoneNumberLogic = nameof(ContactPhoneNumberLogic);
		public const string ContactPostalAddressLogic = nameof(ContactPostalAddressLogic);
		public const string ContactSocialAddressLogic = nameof(ContactSocialAddressLogic);
		public const string ContactWebAddressLogic = nameof(ContactWebAddressLogic);
		public const string PhoneNumberValue = nameof(PhoneNumberValue);
		public const string PostalCode = nameof(PostalCode);
		public const string Region = nameof(Region);
		public const string SocialAddressValue = nameof(SocialAddressValue);
		public const string SocialNetworkType = nameof(SocialNetworkType);
		public const string SourceFieldValue = nameof(SourceFieldValue);
		public const string Street1 = nameof(Street1);
		public const string Street2 = nameof(Street2);
		public const string UseCode = nameof(UseCode);
		public const string WebAddressValue = nameof(WebAddressValue);
	}

	/// <summary>
	/// The obfuscated table of the contact and company readers' table and column names.
	/// </summary>
	internal static class App
	{
		public static string Sequence(int Index) => string.Empty;
	}
}

namespace UniversalMigrator.Extract.FileMakerPro
{
	/// <summary>
	/// The name that an account gets where it has none, and its name parts where its contact is no
	/// person.
	/// </summary>
	internal static class LocalNameCache
	{
		public const string ForAccounts = nameof(ForAccounts);
	}

	/// <summary>
	/// The roles under which an activity's links are keyed: to its contacts (and as whom they take
	/// part), its matters and its users.
	/// </summary>
	internal static class Meta_External_IdRole
	{
		public static LinkRole Link_ActivityToContact { get; } = new(nameof(Link_ActivityToContact));

		public const string Link_ActivityToMatter = nameof(Link_ActivityToMatter);

		public static LinkRole Link_ActivityToUser { get; } = new(nameof(Link_ActivityToUser));

		/// <summary>
		/// A link role, read as its own name, with the roles of those it is sent to, copied to and
		/// sent by.
		/// </summary>
		internal sealed record LinkRole(string Name)
		{
			public string To => $"{Name}.{nameof(To)}";

			public string Cc => $"{Name}.{nameof(Cc)}";

			public string By => $"{Name}.{nameof(By)}";

			public static implicit operator string(LinkRole Role) => Role.Name;
		}
	}
}
