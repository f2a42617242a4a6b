/*
 * Turns one Docketwise contact record into a stream of migration packets: a contact packet, a work
 * email packet, a website packet and one custom field value packet per mapped field.
 * ConvertItemAsync first works out the contact id, whether the record is a person or an
 * organization, and which name to use, then emits each packet group only when its include switch
 * is enabled. Every child packet points back to the contact through a parent id built from the
 * same contact id and table. The country cache is shared by the name lookup and by the
 * country-typed custom field conversions.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Docketwise.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Docketwise.Agents;

/// <summary>
/// Agent that converts Docketwise Contact records. Its four include switches choose which packet
/// groups ConvertItemAsync emits, and the country cache resolves country ids to names.
/// </summary>
class ContactAgent : Agent<Contact, Include_Any>
{
	/// <summary>
	/// Controls whether the ContactPacket for the contact itself is emitted. The child packets
	/// build their parent ids from the contact id directly, so they do not depend on this switch
	/// being on.
	/// </summary>
	public required Include_Contact Include_Contact { protected get; init; }
	/// <summary>
	/// Controls whether the single work email packet is emitted for each contact.
	/// </summary>
	public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
	/// <summary>
	/// Controls whether the website packet is emitted. Its value comes from the record's Data
	/// section.
	/// </summary>
	public required Include_ContactWebAddress Include_ContactWebAddress { protected get; init; }
	/// <summary>
	/// Controls whether the large group of custom field value packets is emitted, one for each
	/// entry in the Values table inside ConvertItemAsync.
	/// </summary>
	public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
	/// <summary>
	/// Country lookup used by GetCountryName and passed into every GetCustomFieldValue_Country
	/// call, so that country ids stored on the contact can be turned into countries. As a required
	/// init property, it must be supplied when the agent is created.
	/// </summary>
	public required CountryCache Countries { protected get; init; }

	/// <summary>
	/// Resolves a country id held as text to that country's name. It returns an empty string, never
	/// null, when the text does not parse as a long or when the cache has no country with that id.
	/// </summary>
	protected string GetCountryName(string? CountryId)
	{
		// Empty is the fallback result. Blank, non-numeric or unknown ids all end up here.
		var Name = string.Empty;

		// Both steps must succeed: the text has to parse to a long, and that long has to be found
		// in Countries.ById. For example, "42" becomes 42, and the name is used only if 42 is
		// present in the cache.
		if
		(
			Parsing.TryParseLong(CountryId) is long Id
			&& Countries.ById.TryGetValue(Id) is Country CountryById
		)
		{
			// Only this branch replaces the empty default.
			Name = CountryById.Name;
		}

		return Name;
	}

	/// <summary>
	/// Yields the packets for one contact in a fixed order: contact, email, website, then custom
	/// field values in the order of the Values table. Each group is skipped entirely when its
	/// include switch is off, so the method can yield anywhere from zero packets up to all of them.
	/// </summary>
	protected override async IAsyncEnumerable<object> ConvertItemAsync(Contact Input, QueryExtractorInputContext InputContext)
	{
		// The source id as text. It is the key that ties every packet from this record together,
		// both as the contact's own id and as part of each child's id and parent reference.
		var IdMaster = $"{Input.Id}";
		// The table the contact packet belongs to. It is paired with IdMaster for every parent
		// reference and is also mixed into the custom field ids.
		var TableMaster = MigrationDbContextTables.ContactPacket;
		// Person is the default kind. It changes to Organization below only when no personal name
		// part is present.
		var KindMaster = ContactPacketKind.Person;
		// For a person, the company name is recorded as the Employer_Name custom field.
		var EmployerName = Input.CompanyName;

		// Joins only the non-blank name parts with single spaces, so a missing middle name leaves
		// no double space. For example, "Ana", "" and "Ruiz" give "Ana Ruiz", and if all three are
		// blank the result is empty.
		var FullName = string.Join(" ", new[]
		{
			Input.FirstName,
			Input.MiddleName,
			Input.LastName,
		}.WhereIsNotBlank());

		// A record with no personal name is treated as an organization named after its company.
		if (FullName.IsBlank())
		{
			// The kind switch affects only the contact packet. The child packets use the same
			// parent table in either case.
			KindMaster = ContactPacketKind.Organization;
			// The company name becomes the display name. If the company name is also blank, the
			// packet still carries a blank FullName.
			FullName = Input.CompanyName;
			// Clearing the employer name stops an organization from listing its own name as its
			// employer in the Employer_Name custom field.
			EmployerName = string.Empty;
		}

		// The contact packet is built only when requested. The values computed above are still
		// needed by the later groups either way.
		if (Include_Contact.IsEnabled())
		{
			// Copies the identity, the split name parts and the created and updated timestamps
			// into the packet. The serialized form of the whole input record is stored as the
			// source content. Create is used here, unlike the CreateIfValid calls on the child
			// packets below.
			var MasterPacket = new Frame<ContactPacket>()
			{
				Original =
				{
					Id = IdMaster,
					Kind = KindMaster,
					FullName = FullName,
					FirstName = Input.FirstName,
					MiddleName = Input.MiddleName,
					LastName = Input.LastName,
					Created = { At = Input.Created_At },
					Updated = { At = Input.Updated_At },
				},
				Source =
				{
					Content = Serialize(Input),
				},
			}.Create();

			// Emitted first, so a consumer reading the stream in order sees the contact before its
			// child packets.
			yield return MasterPacket;
		}

		// The email group covers just the one Email field on the record, so at most one email
		// packet comes from each contact.
		if (Include_ContactEmailAddress.IsEnabled())
		{
			// The id combines the email key with the contact id, giving one email slot per
			// contact. The address is fixed as a primary work address, and the parent reference
			// links it to the contact packet's id and table. CreateIfValid decides what is
			// produced for a blank or unacceptable address.
			var EmailAddressPacket = new Frame<EmailAddressPacket>()
			{
				Original =
				{
					Id = Frame.AggregateId
					(
						ContactEmailAddressKey,
						IdMaster
					),
					Location = AddressPacketLocation.Work,
					IsPrimary = true,
					Value = Input.Email,
					Parent = PolymorphicIds.From
					(
						IdMaster,
						TableMaster
					),
				},
			}.CreateIfValid();

			// Whatever CreateIfValid returns is yielded as is, with no further check in this
			// method.
			yield return EmailAddressPacket;
		}

		// The website group follows the same pattern as the email group, with its own key for the
		// id.
		if (Include_ContactWebAddress.IsEnabled())
		{
			// The value is read from Data.Website. When Data or Website is null, an empty string
			// is passed in, so CreateIfValid always receives a non-null value. The packet is
			// marked as a primary website address belonging to the contact.
			var WebAddressPacket = new Frame<WebAddressPacket>()
			{
				Original =
				{
					Id = Frame.AggregateId
					(
						ContactWebAddressKey,
						IdMaster
					),
					Location = AddressPacketLocation.Website,
					IsPrimary = true,
					Value = Input.Data?.Website ?? string.Empty,
					Parent = PolymorphicIds.From
					(
						IdMaster,
						TableMaster
					),
				},
			}.CreateIfValid();

			// As with the email packet, the result of CreateIfValid is yielded without further
			// filtering.
			yield return WebAddressPacket;
		}

		// This is the largest group: each row of the Values table becomes one custom field value
		// packet.
		if (Include_ContactCustomFieldValue.IsEnabled())
		{
			// Table of custom field key and converted text value pairs. The first two rows copy
			// the raw Uid values from Settings, and the employer row goes through
			// CustomFieldValuePacket.StringValue. Every other row uses a typed helper (check box,
			// date, text line, money, integer, number, contact or country) that turns the Data
			// field into text under its key. Some date helpers also take a format field. When Data
			// or Settings is null, every helper receives null. Row order sets the order in which
			// the packets are yielded, and two rows sharing a key would pass identical arguments
			// to Frame.AggregateId.
			var Values = new (string Key, string? Value)[]
			{
				(CustomFieldDefinitionPacketNames.ZenleVik, Input.Settings?.ZenleVik_Uid),
				(CustomFieldDefinitionPacketNames.InsZoom, Input.Settings?.InsZoom_Uid),
				(CustomFieldDefinitionPacketNames.Employer_Name, CustomFieldValuePacket.StringValue(EmployerName)),
				GetCustomFieldValue_CheckBox(CustomFieldDefinitionPacketNames.Abandoned_Permanent_Residence, Input.Data?.Abandoned_Permanent_Residence),
				GetCustomFieldValue_CheckBox(CustomFieldDefinitionPacketNames.Adopted, Input.Data?.Adopted),
				GetCustomFieldValue_Date(CustomFieldDefinitionPacketNames.Advance_Parole_Expiry, Input.Data?.Advance_Parole_Expiry),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.Alien_Registration_Number, Input.Data?.Alien_Registration_Number),
				GetCustomFieldValue_Date(CustomFieldDefinitionPacketNames.Army_Active_Duty_From_Date, Input.Data?.Army_Active_Duty_From_Date),
				GetCustomFieldValue_Date(CustomFieldDefinitionPacketNames.Army_Active_Duty_To_Date, Input.Data?.Army_Active_Duty_To_Date),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.Army_Branch, Input.Data?.Army_Branch),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.Army_City_Of_Entry_On_Duty, Input.Data?.Army_City_Of_Entry_On_Duty),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.Army_Discharge_Type, Input.Data?.Army_Discharge_Type),
				GetCustomFieldValue_Date(CustomFieldDefinitionPacketNames.Army_From_Date, Input.Data?.Army_From_Date),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.Army_Service_Number, Input.Data?.Army_Service_Number),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.Army_State_Of_Entry_On_Duty, Input.Data?.Army_State_Of_Entry_On_Duty),
				GetCustomFieldValue_Date(CustomFieldDefinitionPacketNames.Army_To_Date, Input.Data?.Army_To_Date),
				GetCustomFieldValue_CheckBox(CustomFieldDefinitionPacketNames.Arrested_Or_Convicted_Of_Crime, Input.Data?.Arrested_Or_Convicted_Of_Crime),
				GetCustomFieldValue_Money(CustomFieldDefinitionPacketNames.Assets_Automobiles, Input.Data?.Assets_Automobiles),
				GetCustomFieldValue_Money(CustomFieldDefinitionPacketNames.Assets_Automobiles_Jointly_Owned_With_Their_Spouse, Input.Data?.Assets_Automobiles_Jointly_Owned_With_Their_Spouse),
				GetCustomFieldValue_Money(CustomFieldDefinitionPacketNames.Assets_Cash, Input.Data?.Assets_Cash),
				GetCustomFieldValue_Money(CustomFieldDefinitionPacketNames.Assets_Cash_Jointly_Owned_With_Their_Spouse, Input.Data?.Assets_Cash_Jointly_Owned_With_Their_Spouse),
				GetCustomFieldValue_Money(CustomFieldDefinitionPacketNames.Assets_Checking_Or_Savings_At_Foreign_Banks, Input.Data?.Assets_Checking_Or_Savings_At_Foreign_Banks),
				GetCustomFieldValue_Money(CustomFieldDefinitionPacketNames.Assets_Checking_Or_Savings_At_Foreign_Banks_Jointly_Owned_With_Their_Spouse, Input.Data?.Assets_Checking_Or_Savings_At_Foreign_Banks_Jointly_Owned_With_Their_Spouse),
				GetCustomFieldValue_Money(CustomFieldDefinitionPacketNames.Assets_Checking_Or_Savings_At_Us_Banks, Input.Data?.Assets_Checking_Or_Savings_At_Us_Banks),
				GetCustomFieldValue_Money(CustomFieldDefinitionPacketNames.Assets_Checking_Or_Savings_At_Us_Banks_Jointly_Owned_With_Their_Spouse, Input.Data?.Assets_Checking_Or_Savings_At_Us_Banks_Jointly_Owned_With_Their_Spouse),
				GetCustomFieldValue_Money(CustomFieldDefinitionPacketNames.Assets_General, Input.Data?.Assets_General),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.Assets_General_Jointly_Owned_With_Their_Spouse, Input.Data?.Assets_General_Jointly_Owned_With_Their_Spouse),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.Assets_General_Type, Input.Data?.Assets_General_Type),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.Assets_General_Type_Jointly_Owned_With_Their_Spouse, Input.Data?.Assets_General_Type_Jointly_Owned_With_Their_Spouse),
				GetCustomFieldValue_Money(CustomFieldDefinitionPacketNames.Assets_Life_Insurance_Cash_Surrender_Value, Input.Data?.Assets_Life_Insurance_Cash_Surrender_Value),
				GetCustomFieldValue_Money(CustomFieldDefinitionPacketNames.Assets_Life_Insurance_Cash_Surrender_Value_Jointly_Owned_With_Their_Spouse, Input.Data?.Assets_Life_Insurance_Cash_Surrender_Value_Jointly_Owned_With_Their_Spouse),
				GetCustomFieldValue_Money(CustomFieldDefinitionPacketNames.Assets_Life_Insurance_Sum, Input.Data?.Assets_Life_Insurance_Sum),
				GetCustomFieldValue_Money(CustomFieldDefinitionPacketNames.Assets_Real_Estate, Input.Data?.Assets_Real_Estate),
				GetCustomFieldValue_Money(CustomFieldDefinitionPacketNames.Assets_Real_Estate_Jointly_Owned_With_Their_Spouse, Input.Data?.Assets_Real_Estate_Jointly_Owned_With_Their_Spouse),
				GetCustomFieldValue_Money(CustomFieldDefinitionPacketNames.Assets_Stocks_And_Bonds, Input.Data?.Assets_Stocks_And_Bonds),
				GetCustomFieldValue_Money(CustomFieldDefinitionPacketNames.Assets_Stocks_And_Bonds_Jointly_Owned_With_Their_Spouse, Input.Data?.Assets_Stocks_And_Bonds_Jointly_Owned_With_Their_Spouse),
				GetCustomFieldValue_Money(CustomFieldDefinitionPacketNames.Assets_Total_Value, Input.Data?.Assets_Total_Value),
				GetCustomFieldValue_ContactPacket(CustomFieldDefinitionPacketNames.Beneficiary_Id, Input.Data?.Beneficiary_Id),
				GetCustomFieldValue_CheckBox(CustomFieldDefinitionPacketNames.Blind_Accommodation, Input.Data?.Blind_Accommodation),
				GetCustomFieldValue_CheckBox(CustomFieldDefinitionPacketNames.Border_Crossing_Card_Number, Input.Data?.Border_Crossing_Card_Number),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.Business_Type, Input.Data?.Business_Type),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.Certificate_Of_Citizenship_City_Of_Issuance, Input.Data?.Certificate_Of_Citizenship_City_Of_Issuance),
				GetCustomFieldValue_Country(CustomFieldDefinitionPacketNames.Certificate_Of_Citizenship_Country_Of_Issuance, Input.Data?.Certificate_Of_Citizenship_Country_Of_Issuance_Id, Countries),
				GetCustomFieldValue_Date(CustomFieldDefinitionPacketNames.Certificate_Of_Citizenship_Date_Of_Issuance, Input.Data?.Certificate_Of_Citizenship_Date_Of_Issuance),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.Certificate_Of_Citizenship_Number, Input.Data?.Certificate_Of_Citizenship_Number),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.Certificate_Of_Citizenship_State_Of_Issuance, Input.Data?.Certificate_Of_Citizenship_State_Of_Issuance),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.Certificate_Of_Naturalization_City_Of_Issuance, Input.Data?.Certificate_Of_Naturalization_City_Of_Issuance),
				GetCustomFieldValue_Country(CustomFieldDefinitionPacketNames.Certificate_Of_Naturalization_Country_Of_Issuance, Input.Data?.Certificate_Of_Naturalization_Country_Of_Issuance_Id, Countries),
				GetCustomFieldValue_Date(CustomFieldDefinitionPacketNames.Certificate_Of_Naturalization_Date_Of_Issuance, Input.Data?.Certificate_Of_Naturalization_Date_Of_Issuance),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.CertificateOfNaturalizationNumber, Input.Data?.Certificate_Of_Naturalization_Number),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.Certificate_Of_Naturalization_State_Of_Issuance, Input.Data?.Certificate_Of_Naturalization_State_Of_Issuance),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.Citizenship_Acquired_Through, Input.Data?.Citizenship_Acquired_Through),
				GetCustomFieldValue_Country(CustomFieldDefinitionPacketNames.CitizenshipAtBirth, Input.Data?.Citizenship_At_Birth_Id, Countries),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.City_Of_Birth, Input.Data?.City_Of_Birth),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.Company_Name_As_Listed_In_EVerify, Input.Data?.Company_Name_As_Listed_In_EVerify),
				GetCustomFieldValue_Country(CustomFieldDefinitionPacketNames.Country_Of_Birth, Input.Data?.Country_Of_Birth_Id, Countries),
				GetCustomFieldValue_Country(CustomFieldDefinitionPacketNames.Country_of_Citizenship, Input.Data?.Country_Of_Citizenship_Id, Countries),
				GetCustomFieldValue_Country(CustomFieldDefinitionPacketNames.Country_of_Domicile, Input.Data?.Country_Of_Domicile_Id, Countries),
				GetCustomFieldValue_CheckBox(CustomFieldDefinitionPacketNames.Currently_In_The_Us, Input.Data?.Currently_In_The_Us),
				GetCustomFieldValue_CheckBox(CustomFieldDefinitionPacketNames.Currently_On_Active_Duty, Input.Data?.Currently_On_Active_Duty),
				GetCustomFieldValue_Date(CustomFieldDefinitionPacketNames.Current_Authorized_Stay_Expiry, Input.Data?.Current_Authorized_Stay_Expiry),
				GetCustomFieldValue_Date(CustomFieldDefinitionPacketNames.Date_Of_Birth, Input.Data?.Date_Of_Birth, Input.Data?.Date_Of_Birth_Format),
				GetCustomFieldValue_Date(CustomFieldDefinitionPacketNames.Date_Of_Death, Input.Data?.Date_Of_Death),
				GetCustomFieldValue_CheckBox(CustomFieldDefinitionPacketNames.Deaf_Accommodation, Input.Data?.Deaf_Accommodation),
				GetCustomFieldValue_CheckBox(CustomFieldDefinitionPacketNames.Deceased, Input.Data?.Deceased),
				GetCustomFieldValue_CheckBox(CustomFieldDefinitionPacketNames.Detained, Input.Data?.Detained),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.Disability, Input.Data?.Disability),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.Efiling_Permanent_Residence_Class_Of_Admission, Input.Data?.Efiling_Permanent_Residence_Class_Of_Admission),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.Efiling_Us_Status, Input.Data?.Efiling_Us_Status),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.Employ_25_Or_Fewer_Full_Time_Us_Employees, Input.Data?.Employ_25_Or_Fewer_Full_Time_Us_Employees),
				GetCustomFieldValue_Date(CustomFieldDefinitionPacketNames.Employment_Authorization_Document_Expiry, Input.Data?.Employment_Authorization_Document_Expiry),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.Employment_Authorization_Document_Number, Input.Data?.Employment_Authorization_Document_Number),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.Employment_Status, Input.Data?.Employment_Status),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.Eoir_Number, Input.Data?.Eoir_Number),
				GetCustomFieldValue_Date(CustomFieldDefinitionPacketNames.Establishment_Date, Input.Data?.Establishment_Date, Input.Data?.Establishment_Date_Format),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.Establishment_Place, Input.Data?.Establishment_Place),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.Ever_Been_Issued_Alien_CrewMan_Visa, Input.Data?.Ever_Been_Issued_Alien_CrewMan_Visa),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.Ever_Been_Issued_Alien_Registration_Number, Input.Data?.Ever_Been_Issued_Alien_Registration_Number),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.Ever_Been_Issued_Social_Security_Number, Input.Data?.Ever_Been_Issued_Social_Security_Number),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.Ever_Been_Issued_Travel_Document, Input.Data?.Ever_Been_Issued_Travel_Document),
				GetCustomFieldValue_CheckBox(CustomFieldDefinitionPacketNames.Ever_Had_Tps, Input.Data?.Ever_Had_Tps),
				GetCustomFieldValue_CheckBox(CustomFieldDefinitionPacketNames.Ever_Visited_Us, Input.Data?.Ever_Visited_Us),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.EVerify_Identification_Number, Input.Data?.EVerify_Identification_Number),
				GetCustomFieldValue_Money(CustomFieldDefinitionPacketNames.Expenses_Debts, Input.Data?.Expenses_Debts),
				GetCustomFieldValue_Money(CustomFieldDefinitionPacketNames.Expenses_Food, Input.Data?.Expenses_Food),
				GetCustomFieldValue_Money(CustomFieldDefinitionPacketNames.Expenses_General, Input.Data?.Expenses_General),
				GetCustomFieldValue_Money(CustomFieldDefinitionPacketNames.Expenses_Housing, Input.Data?.Expenses_Housing),
				GetCustomFieldValue_Money(CustomFieldDefinitionPacketNames.Expenses_Medical, Input.Data?.Expenses_Medical),
				GetCustomFieldValue_Money(CustomFieldDefinitionPacketNames.Expenses_Other, Input.Data?.Expenses_Other),
				GetCustomFieldValue_Money(CustomFieldDefinitionPacketNames.Expenses_Transportation, Input.Data?.Expenses_Transportation),
				GetCustomFieldValue_Money(CustomFieldDefinitionPacketNames.Expenses_Utilities, Input.Data?.Expenses_Utilities),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.Eye_Color, Input.Data?.Eye_Color),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.Federal_Employer_Identification_Number, Input.Data?.Federal_Employer_Identification_Number),
				GetCustomFieldValue_CheckBox(CustomFieldDefinitionPacketNames.Filed_Taxes_For_Last_Three_Years, Input.Data?.Filed_Taxes_For_Last_Three_Years),
				GetCustomFieldValue_CheckBox(CustomFieldDefinitionPacketNames.Fluent_In_English, Input.Data?.Fluent_In_English),
				GetCustomFieldValue_CheckBox(CustomFieldDefinitionPacketNames.Full_Time_Student, Input.Data?.Full_Time_Student),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.Gender, Input.Data?.Gender),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.Gross_Annual_Income, Input.Data?.Gross_Annual_Income),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.Gross_Annual_Income_Year_Ending, Input.Data?.Gross_Annual_Income_Year_Ending),
				GetCustomFieldValue_CheckBox(CustomFieldDefinitionPacketNames.H1b_Dependant_Employer, Input.Data?.H1b_Dependant_Employer),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.Hair_Color, Input.Data?.Hair_Color),
				GetCustomFieldValue_CheckBox(CustomFieldDefinitionPacketNames.Has_Certificate_Of_Citizenship, Input.Data?.Has_Certificate_Of_Citizenship),
				GetCustomFieldValue_CheckBox(CustomFieldDefinitionPacketNames.Has_Certificate_Of_Naturalization, Input.Data?.Has_Certificate_Of_Naturalization),
				GetCustomFieldValue_CheckBox(CustomFieldDefinitionPacketNames.Has_Other_Citizenships, Input.Data?.Has_Other_Citizenships),
				GetCustomFieldValue_CheckBox(CustomFieldDefinitionPacketNames.Head_Of_Household, Input.Data?.Head_Of_Household),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.Height_Feet, Input.Data?.Height_Feet),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.Height_Inches, Input.Data?.Height_Inches),
				GetCustomFieldValue_CheckBox(CustomFieldDefinitionPacketNames.Hispanic_Or_Latino, Input.Data?.Hispanic_Or_Latino),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.Education_Highest, Input.Data?.Highest_Level_Of_Education),
				GetCustomFieldValue_Money(CustomFieldDefinitionPacketNames.Income_Other_Financial_Support, Input.Data?.Income_Other_Financial_Support),
				GetCustomFieldValue_Money(CustomFieldDefinitionPacketNames.Income_Other_Income, Input.Data?.Income_Other_Income),
				GetCustomFieldValue_Money(CustomFieldDefinitionPacketNames.Income_Salary, Input.Data?.Income_Salary),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.Individual_Taxpayer_Identification_Number, Input.Data?.Individual_Taxpayer_Identification_Number),
				GetCustomFieldValue_Date(CustomFieldDefinitionPacketNames.Labor_Certification_Dol_Expiry_Date, Input.Data?.Labor_Certification_Dol_Expiry_Date),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.LaborCertificationDolCaseNumber, Input.Data?.Labor_Certification_Dol_Case_Number),
				GetCustomFieldValue_Date(CustomFieldDefinitionPacketNames.Labor_Certification_Dol_Filing_Date, Input.Data?.Labor_Certification_Dol_Filing_Date),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.Language, Input.Data?.Language),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.Last_Arrival_To_Us_As_Vessel_Or_AirCraft_Crew_Member, Input.Data?.Last_Arrival_To_Us_As_Vessel_Or_AirCraft_Crew_Member),
				GetCustomFieldValue_Date(CustomFieldDefinitionPacketNames.Lca_Expiration_Date, Input.Data?.Lca_Expiration_Date),
				GetCustomFieldValue_Money(CustomFieldDefinitionPacketNames.Liabilities_And_Debts, Input.Data?.Liabilities_And_Debts),
				GetCustomFieldValue_Money(CustomFieldDefinitionPacketNames.Liabilities_Mortgage_Debt, Input.Data?.Liabilities_Mortgage_Debt),
				GetCustomFieldValue_Money(CustomFieldDefinitionPacketNames.Liabilities_Mortgage_Debt_Jointly_Owned_With_Their_Spouse, Input.Data?.Liabilities_Mortgage_Debt_Jointly_Owned_With_Their_Spouse),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.Major_Field_Of_Study, Input.Data?.Major_Field_Of_Study),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.Marital_Status, Input.Data?.Marital_Status),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.Marital_Status_Other, Input.Data?.Marital_Status_Other),
				GetCustomFieldValue_Date(CustomFieldDefinitionPacketNames.Most_Recently_Left_Country_Of_Origin, Input.Data?.Most_Recently_Left_Country_Of_Origin),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.Naics_Code, Input.Data?.Naics_Code),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.National_Identification_Number, Input.Data?.National_Identification_Number),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.Language_Native, Input.Data?.Native_Language),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.Nature_Of_Organization, Input.Data?.Nature_Of_Organization),
				GetCustomFieldValue_Money(CustomFieldDefinitionPacketNames.Net_Annual_Income, Input.Data?.Net_Annual_Income),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.Net_Annual_Income_Year_Ending, Input.Data?.Net_Annual_Income_Year_Ending),
				GetCustomFieldValue_Money(CustomFieldDefinitionPacketNames.Net_Worth, Input.Data?.Net_Worth),
				GetCustomFieldValue_CheckBox(CustomFieldDefinitionPacketNames.Non_Profit_Or_Governmental_Research_Organization, Input.Data?.Non_Profit_Or_Governmental_Research_Organization),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.NonImmigrant_Visa_Classification, Input.Data?.NonImmigrant_Visa_Classification),
				GetCustomFieldValue_Date(CustomFieldDefinitionPacketNames.NonImmigrant_Visa_Expiry_Date, Input.Data?.NonImmigrant_Visa_Expiry_Date),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.NonImmigrant_Visa_Issue_City, Input.Data?.NonImmigrant_Visa_Issue_City),
				GetCustomFieldValue_Country(CustomFieldDefinitionPacketNames.NonImmigrantVisaIssueCountry, Input.Data?.NonImmigrant_Visa_Issue_Country_Id, Countries),
				GetCustomFieldValue_Date(CustomFieldDefinitionPacketNames.NonImmigrant_Visa_Issue_Date, Input.Data?.NonImmigrant_Visa_Issue_Date),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.NonImmigrant_Visa_Number, Input.Data?.NonImmigrant_Visa_Number),
				GetCustomFieldValue_Integer(CustomFieldDefinitionPacketNames.Number_Of_Employees_Abroad, Input.Data?.Number_Of_Employees_Abroad),
				GetCustomFieldValue_Integer(CustomFieldDefinitionPacketNames.Number_Of_Employees_In_Executive_And_Managerial_Positions, Input.Data?.Number_Of_Employees_In_Executive_And_Managerial_Positions),
				GetCustomFieldValue_Integer(CustomFieldDefinitionPacketNames.Number_Of_FullTime_Us_Employees, Input.Data?.Number_Of_FullTime_Us_Employees),
				GetCustomFieldValue_Integer(CustomFieldDefinitionPacketNames.Number_Of_Other_Dependents, Input.Data?.Number_Of_Other_Dependents),
				GetCustomFieldValue_Integer(CustomFieldDefinitionPacketNames.Number_Of_PartTime_Us_Employees, Input.Data?.Number_Of_PartTime_Us_Employees),
				GetCustomFieldValue_Integer(CustomFieldDefinitionPacketNames.Number_Of_Positions_In_Us_That_Require_Special_Qualifications, Input.Data?.Number_Of_Positions_In_Us_That_Require_Special_Qualifications),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.Occupation, Input.Data?.Occupation),
				GetCustomFieldValue_CheckBox(CustomFieldDefinitionPacketNames.On_Daca, Input.Data?.On_Daca),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.Other_Accommodation, Input.Data?.Other_Accommodation),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.Other_Citizenships, Input.Data?.Other_Citizenships),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.Other_Fluent_Languages, Input.Data?.Other_Fluent_Languages),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.OtherPassportOrTravelDocumentNumber, Input.Data?.Other_Passport_Or_Travel_Document_Number),
				GetCustomFieldValue_CheckBox(CustomFieldDefinitionPacketNames.Parents_Were_Married_At_Time_Of_Birth, Input.Data?.Parents_Were_Married_At_Time_Of_Birth),
				GetCustomFieldValue_CheckBox(CustomFieldDefinitionPacketNames.Parents_Were_Married_Before_Eighteenth_Birthday, Input.Data?.Parents_Were_Married_Before_Eighteenth_Birthday),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.Passport_Book_Number, Input.Data?.Passport_Book_Number),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.Passport_Number, Input.Data?.Passport_Number),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.Passport_Or_Travel_Document_City_Where_Issued, Input.Data?.Passport_Or_Travel_Document_City_Where_Issued),
				GetCustomFieldValue_Country(CustomFieldDefinitionPacketNames.Passport_Or_Travel_Document_Country, Input.Data?.Passport_Or_Travel_Document_Country_Id, Countries),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.Passport_Or_Travel_Document_Country_Where_Issued, Input.Data?.Passport_Or_Travel_Document_Country_Where_Issued),
				GetCustomFieldValue_Date(CustomFieldDefinitionPacketNames.Passport_Or_Travel_Document_Expiry, Input.Data?.Passport_Or_Travel_Document_Expiry),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.Passport_Or_Travel_Document_Expiry_Format, Input.Data?.Passport_Or_Travel_Document_Expiry_Format),
				GetCustomFieldValue_Date(CustomFieldDefinitionPacketNames.Passport_Or_Travel_Document_Issue_Date, Input.Data?.Passport_Or_Travel_Document_Issue_Date),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.Passport_Or_Travel_Document_State_Where_Issued, Input.Data?.Passport_Or_Travel_Document_State_Where_Issued),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.Passport_Or_Travel_Document_Type, Input.Data?.Passport_Or_Travel_Document_Type),
				GetCustomFieldValue_Number(CustomFieldDefinitionPacketNames.Percentage_Of_Employees_In_NonImmigrant_Status, Input.Data?.Percentage_Of_Employees_In_NonImmigrant_Status),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.Permanent_Residence_City_Of_Admission, Input.Data?.Permanent_Residence_City_Of_Admission),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.Permanent_Residence_Class_Of_Admission, Input.Data?.Permanent_Residence_Class_Of_Admission),
				GetCustomFieldValue_Date(CustomFieldDefinitionPacketNames.Permanent_Residence_Date_Of_Admission, Input.Data?.Permanent_Residence_Date_Of_Admission),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.Permanent_Residence_Gained_Through_Adjustment_Of_Status, Input.Data?.Permanent_Residence_Gained_Through_Adjustment_Of_Status),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.Permanent_Residence_State_Of_Admission, Input.Data?.Permanent_Residence_State_Of_Admission),
				GetCustomFieldValue_CheckBox(CustomFieldDefinitionPacketNames.PermanentResidentGainedThroughMarriage, Input.Data?.Permanent_Resident_Gained_Through_Marriage),
				GetCustomFieldValue_Date(CustomFieldDefinitionPacketNames.Petition_Expiration_Date, Input.Data?.Petition_Expiration_Date),
				GetCustomFieldValue_Date(CustomFieldDefinitionPacketNames.Prior_Travel_Document_Date_Issued, Input.Data?.Prior_Travel_Document_Date_Issued),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.Prior_Travel_Document_Disposition, Input.Data?.Prior_Travel_Document_Disposition),
				GetCustomFieldValue_CheckBox(CustomFieldDefinitionPacketNames.Receiving_Unemployment_Benefits, Input.Data?.Receiving_Unemployment_Benefits),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.Relationship_To_The_Applicant, Input.Data?.Relationship_To_The_Applicant),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.Religion, Input.Data?.Religion),
				GetCustomFieldValue_Date(CustomFieldDefinitionPacketNames.Retired_Since, Input.Data?.Retired_Since),
				GetCustomFieldValue_CheckBox(CustomFieldDefinitionPacketNames.Same_Physical_And_Mailing_Address, Input.Data?.Same_Physical_And_Mailing_Address),
				GetCustomFieldValue_Country(CustomFieldDefinitionPacketNames.Seeking_Refuge_From_Country, Input.Data?.Seeking_Refuge_From_Country_Id, Countries),
				GetCustomFieldValue_CheckBox(CustomFieldDefinitionPacketNames.Served_In_Army, Input.Data?.Served_In_Army),
				GetCustomFieldValue_CheckBox(CustomFieldDefinitionPacketNames.Serving_In_Army_Or_CoastGuard, Input.Data?.Serving_In_Army_Or_CoastGuard),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.Sevis_Number, Input.Data?.Sevis_Number),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.State_Department_Personal_Identification_Number, Input.Data?.State_Department_Personal_Identification_Number),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.State_Of_Birth, Input.Data?.State_Of_Birth),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.Telecode_First_Name, Input.Data?.Telecode_First_Name),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.Telecode_Last_Name, Input.Data?.Telecode_Last_Name),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.Title, Input.Data?.Title),
				GetCustomFieldValue_CheckBox(CustomFieldDefinitionPacketNames.Tps_Currently, Input.Data?.Tps_Currently),
				GetCustomFieldValue_Date(CustomFieldDefinitionPacketNames.Tps_Date_From, Input.Data?.Tps_Date_From),
				GetCustomFieldValue_Date(CustomFieldDefinitionPacketNames.Tps_Date_To, Input.Data?.Tps_Date_To),
				GetCustomFieldValue_CheckBox(CustomFieldDefinitionPacketNames.Tps_Dates_Unknown, Input.Data?.Tps_Dates_Unknown),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.Tps_Still_Valid, Input.Data?.Tps_Still_Valid),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.Travel_Document_Number, Input.Data?.Travel_Document_Number),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.Type_Of_School, Input.Data?.Type_Of_School),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.Understands_English, Input.Data?.Understands_English),
				GetCustomFieldValue_Date(CustomFieldDefinitionPacketNames.Unemployed_Since, Input.Data?.Unemployed_Since, Input.Data?.Unemployed_Since_Format),
				GetCustomFieldValue_Date(CustomFieldDefinitionPacketNames.Us_Resident_Since, Input.Data?.Us_Resident_Since),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.Us_Status, Input.Data?.Us_Status),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.Us_Status_Description, Input.Data?.Us_Status_Description),
				GetCustomFieldValue_Date(CustomFieldDefinitionPacketNames.Us_Status_Expiry_Date, Input.Data?.Us_Status_Expiry_Date, Input.Data?.Us_Status_Expiry_Date_Format),
				GetCustomFieldValue_CheckBox(CustomFieldDefinitionPacketNames.Us_Status_Gained_Through_Adoption, Input.Data?.Us_Status_Gained_Through_Adoption),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.Us_Status_Other, Input.Data?.Us_Status_Other),
				GetCustomFieldValue_Date(CustomFieldDefinitionPacketNames.Us_Status_Start_Date, Input.Data?.Us_Status_Start_Date, Input.Data?.Us_Status_Start_Date_Format),
				GetCustomFieldValue_TextLine(CustomFieldDefinitionPacketNames.UscisEligibilityAccountNumber, Input.Data?.Uscis_Elis_Account_Number),
				GetCustomFieldValue_CheckBox(CustomFieldDefinitionPacketNames.Used_Other_Emails, Input.Data?.Used_Other_Emails),
				GetCustomFieldValue_CheckBox(CustomFieldDefinitionPacketNames.Used_Other_Phone_Numbers, Input.Data?.Used_Other_Phone_Numbers),
				GetCustomFieldValue_Date(CustomFieldDefinitionPacketNames.Vmax, Input.Data?.Vmax),
				GetCustomFieldValue_Integer(CustomFieldDefinitionPacketNames.Weight_Hundreds, Input.Data?.Weight_Hundreds),
				GetCustomFieldValue_Integer(CustomFieldDefinitionPacketNames.Weight_Ones, Input.Data?.Weight_Ones),
				GetCustomFieldValue_Integer(CustomFieldDefinitionPacketNames.Weight_Tens, Input.Data?.Weight_Tens),
				GetCustomFieldValue_CheckBox(CustomFieldDefinitionPacketNames.Willful_Violator, Input.Data?.Willful_Violator),
			};

			// One packet is produced per table row, whether or not the value is present. Null
			// values are turned into empty strings below, and CreateIfValid decides what comes of
			// them.
			foreach (var (Key, Value) in Values)
			{
				// The value id is built from the contact id, table and key, so it is specific to
				// this contact and field. The definition id uses only the table and key, so every
				// contact's value for a key such as Date_Of_Birth points at the same definition.
				// The parent reference is the same contact id and table pair used by the email and
				// website packets.
				var CustomFieldValuePacket = new Frame<CustomFieldValuePacket>()
				{
					Original =
					{
						Id = Frame.AggregateId
						(
							IdMaster,
							TableMaster,
							Key
						),
						Value = Value ?? string.Empty,
						Parent = PolymorphicIds.From
						(
							IdMaster,
							TableMaster
						),
						CustomFieldDefinition =
						{
							Id = Frame.AggregateId
							(
								TableMaster,
								Key
							),
						},
					},
				}.CreateIfValid();

				// Yielded inside the loop, so the packets stream out one by one in table order
				// rather than being collected first.
				yield return CustomFieldValuePacket;
			}
		}
	}
}
