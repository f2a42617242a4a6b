// The text of these tables is not in this repository: the client-matter query and its columns, the
// bill image query, and the keys, prefixes and names that the TimeSlips agents give contacts' notes,
// addresses, numbers and field values. Each constant or property gives its own name (an indexed
// entry its name and position).
namespace UniversalMigrator.Extract.TimeSlips.Legacy
{
	/// <summary>
	/// The client-matter query and the columns it gives.
	/// </summary>
	internal static class Sql
	{
		public const string ClientMatters = nameof(ClientMatters);
		public const string ClientMatterId = nameof(ClientMatterId);
		public const string Address1_Line1 = nameof(Address1_Line1);
		public const string Address1_Line2 = nameof(Address1_Line2);
		public const string Address1_Line3 = nameof(Address1_Line3);
		public const string Address1_Line4 = nameof(Address1_Line4);
		public const string Address1_City = nameof(Address1_City);
		public const string Address1_Region = nameof(Address1_Region);
		public const string Address1_PostalCode = nameof(Address1_PostalCode);
		public const string Address2_Line1 = nameof(Address2_Line1);
		public const string Address2_Line2 = nameof(Address2_Line2);
		public const string Address2_Line3 = nameof(Address2_Line3);
		public const string Address2_Line4 = nameof(Address2_Line4);
		public const string Address2_City = nameof(Address2_City);
		public const string Address2_Region = nameof(Address2_Region);
		public const string Address2_PostalCode = nameof(Address2_PostalCode);
		public const string Phone1 = nameof(Phone1);
		public const string Phone2 = nameof(Phone2);
		public const string Phone3 = nameof(Phone3);
		public const string EmailAddress = nameof(EmailAddress);
		public const string EmailAddressAdditional = nameof(EmailAddressAdditional);
		public const string InRe = nameof(InRe);
		public const string Notes = nameof(Notes);
	}

	/// <summary>
	/// The query of the bill images.
	/// </summary>
	internal static class METADATA
	{
		public const string SqlCommandText = nameof(SqlCommandText);
	}
}

namespace UniversalMigrator.Extract.TimeSlips.Agents
{
	/// <summary>
	/// The prefix of the contacts' note ids.
	/// </summary>
	internal static class ContactNoteExtensions
	{
		public const string TimeSlipsPrefix = nameof(TimeSlipsPrefix);
	}

	/// <summary>
	/// The names of the contacts' two addresses.
	/// </summary>
	internal static class ContactPostalAddressExtensions
	{
		public const string TimeSlipsAddressName1 = nameof(TimeSlipsAddressName1);
		public const string TimeSlipsAddressName2 = nameof(TimeSlipsAddressName2);
	}

	/// <summary>
	/// The keys of the contacts' e-mail addresses: the main one and the additional ones.
	/// </summary>
	internal static class ContactEmailAddressExtensions
	{
		public static ImmutableArray<string> TimeSlipsKindStrings { get; } = [$"{nameof(TimeSlipsKindStrings)}0"];
		public const string TimeSlipsCustom = nameof(TimeSlipsCustom);
	}

	/// <summary>
	/// The keys of the contacts' three numbers.
	/// </summary>
	internal static class ContactPhoneNumberExtensions
	{
		public static ImmutableArray<string> TimeSlipsKindStrings { get; } = [$"{nameof(TimeSlipsKindStrings)}0", $"{nameof(TimeSlipsKindStrings)}1", $"{nameof(TimeSlipsKindStrings)}2"];
	}

	/// <summary>
	/// The value a contact's custom field takes when the source has none.
	/// </summary>
	internal static class PacketFieldValues
	{
		public const string Null = nameof(Null);
	}
}
