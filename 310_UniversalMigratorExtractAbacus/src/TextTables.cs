// The text of these tables is not in this repository: the table, column and key names, query parts,
// class codes, name joiner, id prefixes and default texts of the Abacus reader and its agents. Each
// constant gives its own name.
namespace UniversalMigrator.Extract.Abacus.Legacy
{
	internal static class Constants
	{
		public const string ASSOCIATE = nameof(ASSOCIATE);
		public const string ATTORNEY = nameof(ATTORNEY);
		public const string CLOSED_AT = nameof(CLOSED_AT);
		public const string COURT = nameof(COURT);
		public const string CREATED_AT = nameof(CREATED_AT);
		public const string CREATED_BY = nameof(CREATED_BY);
		public const string ContactId = nameof(ContactId);
		public const string DATETIME = nameof(DATETIME);
		public const string DESCRIPTION = nameof(DESCRIPTION);
		public const string DISPLAY_NUMBER = nameof(DISPLAY_NUMBER);
		public const string ID = nameof(ID);
		public const string Id = nameof(Id);
		public const string Joiner = nameof(Joiner);
		public const string KEY_XPRO1_MATTER = nameof(KEY_XPRO1_MATTER);
		public const string KEY_XPRO2_NOTE = nameof(KEY_XPRO2_NOTE);
		public const string KEY_XPRO_RELATION = nameof(KEY_XPRO_RELATION);
		public const string MatterId = nameof(MatterId);
		public const string OF_CONTACT = nameof(OF_CONTACT);
		public const string ON_MATTER = nameof(ON_MATTER);
		public const string OPENED_AT = nameof(OPENED_AT);
		public const string OPENED_BY = nameof(OPENED_BY);
		public const string PRACTICE_AREA = nameof(PRACTICE_AREA);
		public const string PRIMARYKEY = nameof(PRIMARYKEY);
		public const string RELATIONSHIP_RECORD = nameof(RELATIONSHIP_RECORD);
		public const string WHEN = nameof(WHEN);
		public const string WHO1_ID = nameof(WHO1_ID);
		public const string WHO2_ID = nameof(WHO2_ID);

		/// <summary>
		/// The legacy tables; the agents import it under a name of their own.
		/// </summary>
		internal static class Tables
		{
		}
	}

	/// <summary>
	/// The head of the document, event and law code queries, which the schema and table follow.
	/// </summary>
	internal static class Statements
	{
		public const string __SELECT_SQL = nameof(__SELECT_SQL);
	}

	/// <summary>
	/// The head of the e-mail query, naming its table under the schema.
	/// </summary>
	internal static class SqlFragments
	{
		public static string SelectCommon(string? Schema) => nameof(SelectCommon);
	}

	/// <summary>
	/// The matter folder's number format and lead, and the extension of a stored e-mail.
	/// </summary>
	internal static partial class Settings
	{
		public const string MatterRefNumberFormat = nameof(MatterRefNumberFormat);
		public const string MatterRefLeadingZeroPlusNextCharacter = nameof(MatterRefLeadingZeroPlusNextCharacter);
		public const string EmailFileExtension = nameof(EmailFileExtension);
	}

	/// <summary>
	/// The columns of the contact table, and the names of the contact's three classes.
	/// </summary>
	internal partial record Contact
	{
		internal static class Properties
		{
			public const string Class1 = nameof(Class1);
			public const string Class2 = nameof(Class2);
			public const string Class3 = nameof(Class3);
		}

		private const string IdParameter = nameof(IdParameter);
		private const string ReferenceCodeParameter = nameof(ReferenceCodeParameter);
		private const string PrimaryKeyParameter = nameof(PrimaryKeyParameter);
		private const string SpouseContactParameter = nameof(SpouseContactParameter);
		private const string Class1Parameter = nameof(Class1Parameter);
		private const string Class2Parameter = nameof(Class2Parameter);
		private const string Class3Parameter = nameof(Class3Parameter);
		private const string FirstNameParameter = nameof(FirstNameParameter);
		private const string LastNameParameter = nameof(LastNameParameter);
		private const string EmailAddr1Parameter = nameof(EmailAddr1Parameter);
		private const string EmailAddr2Parameter = nameof(EmailAddr2Parameter);
		private const string EmailAddr3Parameter = nameof(EmailAddr3Parameter);
		private const string EmailMethod1Parameter = nameof(EmailMethod1Parameter);
		private const string EmailMethod2Parameter = nameof(EmailMethod2Parameter);
		private const string PhoneNumber1Parameter = nameof(PhoneNumber1Parameter);
		private const string PhoneNumber1TypeParameter = nameof(PhoneNumber1TypeParameter);
		private const string PhoneNumber2Parameter = nameof(PhoneNumber2Parameter);
		private const string PhoneNumber2TypeParameter = nameof(PhoneNumber2TypeParameter);
		private const string PhoneNumber3Parameter = nameof(PhoneNumber3Parameter);
		private const string PhoneNumber3TypeParameter = nameof(PhoneNumber3TypeParameter);
		private const string PhoneNumber4Parameter = nameof(PhoneNumber4Parameter);
		private const string PhoneNumber4TypeParameter = nameof(PhoneNumber4TypeParameter);
		private const string PhoneNumber5Parameter = nameof(PhoneNumber5Parameter);
		private const string PhoneNumber6Parameter = nameof(PhoneNumber6Parameter);
		private const string PhoneNumber7Parameter = nameof(PhoneNumber7Parameter);
		private const string WebAddress1Parameter = nameof(WebAddress1Parameter);
		private const string JobEmployerParameter = nameof(JobEmployerParameter);
		private const string JobTitle1Parameter = nameof(JobTitle1Parameter);
		private const string JobTitle2Parameter = nameof(JobTitle2Parameter);
		private const string JobRoleParameter = nameof(JobRoleParameter);
		private const string AddressLine1Parameter = nameof(AddressLine1Parameter);
		private const string AddressLine2Parameter = nameof(AddressLine2Parameter);
		private const string AddressLine3Parameter = nameof(AddressLine3Parameter);
		private const string AddressLine4Parameter = nameof(AddressLine4Parameter);
		private const string AddressCityParameter = nameof(AddressCityParameter);
		private const string AddressRegionParameter = nameof(AddressRegionParameter);
		private const string AddressPostalCodeParameter = nameof(AddressPostalCodeParameter);
		private const string CreatedByParameter = nameof(CreatedByParameter);
		private const string CreatedAtParameter = nameof(CreatedAtParameter);
		private const string CustomProfileStyleParameter = nameof(CustomProfileStyleParameter);
	}

	internal static class Fields
	{
		public const string Associate = nameof(Associate);
		public const string Attorney = nameof(Attorney);
		public const string Closed_At = nameof(Closed_At);
		public const string ContactId = nameof(ContactId);
		public const string Court = nameof(Court);
		public const string Description = nameof(Description);
		public const string Display_Number = nameof(Display_Number);
		public const string Entry_Date = nameof(Entry_Date);
		public const string MatterId = nameof(MatterId);
		public const string N_Fields = nameof(N_Fields);
		public const string Opened_At = nameof(Opened_At);
		public const string Opened_By = nameof(Opened_By);
		public const string Practice_Area = nameof(Practice_Area);
	}
}

namespace UniversalMigrator.Extract.Abacus.Xml
{
	internal static class ClassConstants
	{
		public const string Class1 = nameof(Class1);
		public const string Class2 = nameof(Class2);
		public const string Class3 = nameof(Class3);
	}
}

namespace UniversalMigrator.Extract.Abacus.Agents
{
	/// <summary>
	/// The default description of a contact's address column and the names of the three contact
	/// categories.
	/// </summary>
	internal static class _
	{
		public const string YNS = nameof(YNS);
		public const string abf = nameof(abf);
		public const string abg = nameof(abg);
		public const string abh = nameof(abh);
	}

	/// <summary>
	/// The id sections of the e-mail participants, one for each address field.
	/// </summary>
	internal static class SectionNames
	{
		public const string EmailAddress_From = nameof(EmailAddress_From);
		public const string EmailAddress_To = nameof(EmailAddress_To);
		public const string EmailAddress_To_Extra = nameof(EmailAddress_To_Extra);
		public const string EmailAddress_Cc = nameof(EmailAddress_Cc);
		public const string EmailAddress_Bcc = nameof(EmailAddress_Bcc);
	}

	/// <summary>
	/// The id prefix of a company made from an employer's name.
	/// </summary>
	internal static class ContactType
	{
		public const string Contact = nameof(Contact);
	}

	/// <summary>
	/// The id of the client that a matter gets where no single client is found among its contacts.
	/// </summary>
	internal static class ClientAgent
	{
		public const string MultipleClientsDepricatedId = nameof(MultipleClientsDepricatedId);
	}
}
