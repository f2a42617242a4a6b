namespace UniversalMigrator.Extract.LeadDocket.Agents
{
	/// <summary>
	/// The texts that stand for a missing value.
	/// </summary>
	internal static class Constants
	{
		/// <summary>
		/// The subject of a record whose source gives it no name.
		/// </summary>
		public const string NA = "N/A";
	}

	/// <summary>
	/// The local ids of a contact's addresses and the empty value that a missing field falls back
	/// to (an address left empty is dropped by CreateIfValid).
	/// </summary>
	internal static class ContactExtractions
	{
		public const string nu = "";

		public const string EmailAddressId = "EmailAddress";

		public const string PostalAddressId = "PostalAddress";

		public const string PhoneAddressId = "PhoneNumber";
	}

	/// <summary>
	/// The fixed option sets that the static data writes.
	/// </summary>
	internal static class Assets
	{
		/// <summary>
		/// The gender presets; a contact's gender value names its preset.
		/// </summary>
		public static class Gender
		{
			public const string Male = "Male";
			public const string Female = "Female";
			public const string Other = "Other";

			public const string MaleTransportFull = Male;
			public const string FemaleTransportFull = Female;
			public const string OtherTransportFull = Other;
		}
	}
}

namespace UniversalMigrator.Common.LeadDocket
{
	// Types that the files import with a using static of their own but take nothing from.

	internal static class LeadDocketIdentification
	{
	}

	internal static class LeadDocketUrlKind
	{
	}
}
