namespace UniversalMigrator.Extract.Dynamics;

/// <summary>
/// The subjects of the addresses, notes and links the account agent makes; each is the last part
/// of the id of its packet, so each must be unique within its kind.
/// </summary>
internal static class FA
{
	public static class ContactEmailAddresses
	{
		public const string Primary = "email1";
		public const string Secondary = "email2";
		public const string Tertiary = "email3";
	}

	public static class ContactPhoneAddresses
	{
		public const string Primary = "phone1";
		public const string Secondary = "phone2";
		public const string Tertiary = "phone3";
		public const string Fax = "fax";
		public const string Address1_Fax = "address1_fax";
		public const string Address1_Telephone1 = "address1_phone1";
		public const string Address1_Telephone2 = "address1_phone2";
		public const string Address1_Telephone3 = "address1_phone3";
		public const string Address2_Fax = "address2_fax";
		public const string Address2_Telephone1 = "address2_phone1";
		public const string Address2_Telephone2 = "address2_phone2";
		public const string Address2_Telephone3 = "address2_phone3";
	}

	public static class ContactPostalAddresses
	{
		public const string Address1 = "address1";
		public const string Address2 = "address2";
	}

	public static class ContactWebAddresses
	{
		public const string Primary = "website";
		public const string Secondary = "ftp";
	}

	public static class ContactSocialAddresses
	{
		public const string Twitter_Primary = "twitter";
	}

	public static class SocialPlatforms
	{
		public static string Twitter => SocialAddressPacketPlatforms.X;
	}

	public static class ContactNotes
	{
		public const string Description = "description";
	}

	public static class ContactRelatedContacts
	{
		public const string ContactPersonnel = "primary_contact";
	}

	public static class ContactExtensions_EntityKind
	{
		public static string Employee => ContactRelatedEntityPacketKind.Employee;
	}

	public static class StringExtensions
	{
		public static string Coalesce(string? Value) => Value.Coalesce();
	}
}

/// <summary>
/// The characters the source helper's text is written with.
/// </summary>
internal static class SD
{
	public const char LeftCurlyBraces = '{';
	public const char RightCurlyBraces = '}';
	public const char EmptySpace = ' ';
	public const char Comma = ',';
	public const string EqualSign = " = ";
}

/// <summary>
/// The names of the choice lists (option sets) the preset agents read.
/// </summary>
internal static class MigrationNames
{
	public static class Gender
	{
		public const string Custom_field_definition = "contact_gendercode";
	}

	public static class MaritalStatus
	{
		public const string Custom_field_definition = "contact_familystatuscode";
	}
}

internal static class Call
{
	/// <summary>
	/// The error for a required value a row leaves out, naming where it was needed.
	/// </summary>
	public static Exception Context([CallerMemberName] string Member = "", [CallerFilePath] string File = "", [CallerLineNumber] int Line = 0)
		=> new InvalidOperationException($"A required value is missing in {Member} ({Path.GetFileName(File)}:{Line}).");
}

internal static class Community
{
	public static class Exceptions
	{
		/// <summary>
		/// A value the row must have is missing.
		/// </summary>
		public class ValueNotPreparedException(string Name) : InvalidOperationException($"The value {Name} is missing.");
	}

	public static class Mime
	{
		public static class MimeMap
		{
			/// <summary>
			/// The file extension (without a dot) of a MIME type, or an empty text for a blank type.
			/// </summary>
			public static string GetExtension(string MimeType) => MimeType.IsBlank() ? string.Empty : MimeTypesMap.MimeTypes.GetExtension(MimeType);
		}
	}

	public static class DynamicsConstants
	{
		public static class Entity
		{
			public const string lead = "lead";
		}
	}
}

internal static class CommunityExtensions
{
	/// <summary>
	/// The text as an aggregate id part (see Frame.AggregateId).
	/// </summary>
	public static string CreateAggregateId(this string This) => Frame.AggregateId(This);

	/// <summary>
	/// The text after the file name's last dot, e.g. "pdf" for "a.b.pdf"; empty without one.
	/// </summary>
	public static string GetFileSuffix(this string This) => Path.GetExtension(This).TrimStart('.');

	/// <summary>
	/// Whether the file name ends in a suffix after a dot.
	/// </summary>
	public static bool HasFileSuffix(this string This) => This.GetFileSuffix().IsNotBlank();

	/// <summary>
	/// The text in lower case, or null for a blank text.
	/// </summary>
	public static string? ToLowerOrNull(this string? This) => This.IsBlank() ? null : This!.ToLowerInvariant();

	/// <summary>
	/// A key made from the path or name alone (see Frame.GetHash): equal texts give equal keys.
	/// </summary>
	public static string GeneratePathKey(this string This) => Frame.GetHash(This);
}
