// The column names and queries of the NorveVex tables that the contact, user and matter type records
// read: their text is not in this repository, so each name gives its own.
namespace UniversalMigrator.Extract.NorveVex.Legacy;

/// <summary>
/// Holds only constants, each equal to its own identifier by nameof. The nested classes group them
/// by table, so callers write Schema.Contacts.Id, Schema.Users.Id and so on.
/// </summary>
internal static class Schema
{
	/// <summary>
	/// Contacts.Id, Users.Id and MatterTypes.Id all hold "Id", so the text alone does not tell the
	/// tables apart; only the class a constant is taken from does.
	/// </summary>
	internal static class Contacts
	{
		public const string Type = nameof(Type);
		public const string Birth_City = nameof(Birth_City);
		public const string Birth_State = nameof(Birth_State);
		public const string Birth_Country = nameof(Birth_Country);
		/// <summary>
		/// Some names here have the same text as Docketwise Client constants, such as "Birth_City"
		/// and "Birth_Date", though the two sets are separate classes in separate namespaces.
		/// </summary>
		public const string Passport_Country = nameof(Passport_Country);
		public const string Nationality = nameof(Nationality);
		public const string Employer_Year_Established = nameof(Employer_Year_Established);
		public const string Id = nameof(Id);
		public const string IsArchived = nameof(IsArchived);
		/// <summary>
		/// Id names are spelled two ways, as in ContactCategoryId and LeadStage_Id, and each value
		/// keeps its own form.
		/// </summary>
		public const string ContactCategoryId = nameof(ContactCategoryId);
		public const string Gender = nameof(Gender);
		public const string EmployerContactId = nameof(EmployerContactId);
		public const string LeadStage_Id = nameof(LeadStage_Id);
		public const string LeadStage_Notes = nameof(LeadStage_Notes);
		public const string Name_Nickname = nameof(Name_Nickname);
		public const string Name_DBA = nameof(Name_DBA);
		public const string Name_Maiden = nameof(Name_Maiden);
		public const string Name_Other = nameof(Name_Other);
		/// <summary>
		/// There are four numbered name sets, 0 to 3. Only set 0 has a Full name, and every set has
		/// First, Middle and Last; sets 2 and 3 list them in a different order, which has no effect
		/// on the values.
		/// </summary>
		public const string Name_0_First = nameof(Name_0_First);
		public const string Name_0_Middle = nameof(Name_0_Middle);
		public const string Name_0_Last = nameof(Name_0_Last);
		public const string Name_0_Full = nameof(Name_0_Full);
		public const string Name_1_First = nameof(Name_1_First);
		public const string Name_1_Middle = nameof(Name_1_Middle);
		public const string Name_1_Last = nameof(Name_1_Last);
		public const string Name_2_First = nameof(Name_2_First);
		public const string Name_2_Last = nameof(Name_2_Last);
		public const string Name_2_Middle = nameof(Name_2_Middle);
		public const string Name_3_First = nameof(Name_3_First);
		public const string Name_3_Last = nameof(Name_3_Last);
		public const string Name_3_Middle = nameof(Name_3_Middle);
		public const string Name_Pronouns = nameof(Name_Pronouns);
		public const string Title = nameof(Title);
		/// <summary>
		/// The Mailing, Residential and Abroad address groups each have seven parts, from InCareOf
		/// to Country. The Consulate group has a Name and no InCareOf, Apartment or Region.
		/// </summary>
		public const string Address_Mailing_InCareOf = nameof(Address_Mailing_InCareOf);
		public const string Address_Mailing_Street = nameof(Address_Mailing_Street);
		public const string Address_Mailing_Apartment = nameof(Address_Mailing_Apartment);
		public const string Address_Mailing_City = nameof(Address_Mailing_City);
		public const string Address_Mailing_Region = nameof(Address_Mailing_Region);
		public const string Address_Mailing_PostalCode = nameof(Address_Mailing_PostalCode);
		public const string Address_Mailing_Country = nameof(Address_Mailing_Country);
		public const string Address_Residential_InCareOf = nameof(Address_Residential_InCareOf);
		public const string Address_Residential_Street = nameof(Address_Residential_Street);
		public const string Address_Residential_Apartment = nameof(Address_Residential_Apartment);
		public const string Address_Residential_City = nameof(Address_Residential_City);
		public const string Address_Residential_Region = nameof(Address_Residential_Region);
		public const string Address_Residential_PostalCode = nameof(Address_Residential_PostalCode);
		public const string Address_Residential_Country = nameof(Address_Residential_Country);
		public const string Address_Abroad_InCareOf = nameof(Address_Abroad_InCareOf);
		public const string Address_Abroad_Street = nameof(Address_Abroad_Street);
		public const string Address_Abroad_Apartment = nameof(Address_Abroad_Apartment);
		public const string Address_Abroad_City = nameof(Address_Abroad_City);
		public const string Address_Abroad_Region = nameof(Address_Abroad_Region);
		public const string Address_Abroad_PostalCode = nameof(Address_Abroad_PostalCode);
		public const string Address_Abroad_Country = nameof(Address_Abroad_Country);
		public const string Address_Consulate_Name = nameof(Address_Consulate_Name);
		public const string Address_Consulate_Street = nameof(Address_Consulate_Street);
		public const string Address_Consulate_City = nameof(Address_Consulate_City);
		public const string Address_Consulate_PostalCode = nameof(Address_Consulate_PostalCode);
		public const string Address_Consulate_Country = nameof(Address_Consulate_Country);
		public const string Birth_Date = nameof(Birth_Date);
		public const string Passport_Number = nameof(Passport_Number);
		/// <summary>
		/// Passport_Issued_On and Passport_Expires_On end in _On, while the other date names here
		/// end in _At or _Date.
		/// </summary>
		public const string Passport_Issued_On = nameof(Passport_Issued_On);
		public const string Passport_Expires_On = nameof(Passport_Expires_On);
		public const string Domicile_Country = nameof(Domicile_Country);
		public const string MaritalStatusId = nameof(MaritalStatusId);
		public const string EthnicityId = nameof(EthnicityId);
		/// <summary>
		/// There are five separate race flags, each with its own value such as "Race_IsWhite", and
		/// no combined race name.
		/// </summary>
		public const string Race_IsWhite = nameof(Race_IsWhite);
		public const string Race_IsAsian = nameof(Race_IsAsian);
		public const string Race_IsBlack = nameof(Race_IsBlack);
		public const string Race_IsIndian = nameof(Race_IsIndian);
		public const string Race_IsHawaiian = nameof(Race_IsHawaiian);
		/// <summary>
		/// Height_Feet and Height_Inches use the plural Inches and an underscore, unlike
		/// Client.HeightFeet and Client.HeightInch in the Docketwise tables.
		/// </summary>
		public const string Height_Feet = nameof(Height_Feet);
		public const string Height_Inches = nameof(Height_Inches);
		public const string Weight_Pounds = nameof(Weight_Pounds);
		public const string EyeColorId = nameof(EyeColorId);
		public const string HairColorId = nameof(HairColorId);
		public const string AlienRegistrationNumber = nameof(AlienRegistrationNumber);
		public const string SocialSecurityNumber = nameof(SocialSecurityNumber);
		public const string Student_Major = nameof(Student_Major);
		public const string Student_Degree = nameof(Student_Degree);
		public const string Phone_Day = nameof(Phone_Day);
		public const string Phone_Night = nameof(Phone_Night);
		public const string Phone_Fax = nameof(Phone_Fax);
		public const string Phone_Cell = nameof(Phone_Cell);
		public const string Phone_Work = nameof(Phone_Work);
		/// <summary>
		/// Email1 and Email2 have no padding or underscore; the values are "Email1" and "Email2".
		/// </summary>
		public const string Email1 = nameof(Email1);
		public const string Email2 = nameof(Email2);
		public const string Website = nameof(Website);
		public const string Arrival_City = nameof(Arrival_City);
		public const string Arrival_Region = nameof(Arrival_Region);
		public const string Arrival_Date = nameof(Arrival_Date);
		/// <summary>
		/// CustomText holds "CustomText" and is not one of the numbered custom values.
		/// </summary>
		public const string CustomText = nameof(CustomText);
		/// <summary>
		/// String custom values are padded to two digits, 01 to 15, so number 1 is
		/// "CustomStringValue01". A name built from an index must pad that index.
		/// </summary>
		public const string CustomStringValue01 = nameof(CustomStringValue01);
		public const string CustomStringValue02 = nameof(CustomStringValue02);
		public const string CustomStringValue03 = nameof(CustomStringValue03);
		public const string CustomStringValue04 = nameof(CustomStringValue04);
		public const string CustomStringValue05 = nameof(CustomStringValue05);
		public const string CustomStringValue06 = nameof(CustomStringValue06);
		public const string CustomStringValue07 = nameof(CustomStringValue07);
		public const string CustomStringValue08 = nameof(CustomStringValue08);
		public const string CustomStringValue09 = nameof(CustomStringValue09);
		public const string CustomStringValue10 = nameof(CustomStringValue10);
		public const string CustomStringValue11 = nameof(CustomStringValue11);
		public const string CustomStringValue12 = nameof(CustomStringValue12);
		public const string CustomStringValue13 = nameof(CustomStringValue13);
		public const string CustomStringValue14 = nameof(CustomStringValue14);
		public const string CustomStringValue15 = nameof(CustomStringValue15);
		/// <summary>
		/// Picklist values are not padded and run from 1 to 5, so number 1 is
		/// "CustomPicklistValue1". The padding rule of the string values does not carry over.
		/// </summary>
		public const string CustomPicklistValue1 = nameof(CustomPicklistValue1);
		public const string CustomPicklistValue2 = nameof(CustomPicklistValue2);
		public const string CustomPicklistValue3 = nameof(CustomPicklistValue3);
		public const string CustomPicklistValue4 = nameof(CustomPicklistValue4);
		public const string CustomPicklistValue5 = nameof(CustomPicklistValue5);
		/// <summary>
		/// Created_At and Updated_At end in _At, while Updated_By ends in _By; the three hold
		/// exactly those texts.
		/// </summary>
		public const string Created_At = nameof(Created_At);
		public const string Updated_At = nameof(Updated_At);
		public const string Updated_By = nameof(Updated_By);
	}

	/// <summary>
	/// Users and MatterTypes each list SelectStatement beside their columns. Both hold the same
	/// text, "SelectStatement", so that text alone does not show which table it belongs to.
	/// </summary>
	internal static class Users
	{
		public const string Id = nameof(Id);
		/// <summary>
		/// ContactId has no underscore, unlike LeadStage_Id in Contacts; its value is "ContactId".
		/// </summary>
		public const string ContactId = nameof(ContactId);
		public const string IsActive = nameof(IsActive);
		public const string UserName = nameof(UserName);
		public const string SelectStatement = nameof(SelectStatement);
	}

	internal static class MatterTypes
	{
		/// <summary>
		/// DisplayOrder and Subject hold their identifiers. Unlike Contacts, MatterTypes has no
		/// Created_At or Updated_At names.
		/// </summary>
		public const string Id = nameof(Id);
		public const string DisplayOrder = nameof(DisplayOrder);
		public const string Subject = nameof(Subject);
		public const string SelectStatement = nameof(SelectStatement);
	}
}
