/*
 * Record shapes for contacts, phones, e-mail addresses, postal addresses, courts and contact
 * lookups. ContactItemJson gathers one contact's main record with arrays of its companies, phones,
 * e-mails and addresses, and takes its id from the main record. The list, sync and search-hit
 * records add nothing to JsonRecord<long>, and companies appear only as ContactRefJson references.
 * Dates and most measures stay strings as received.
 */
namespace UniversalMigrator.Connectivity.MerusCase;

/// <summary>
/// A contact with its addresses; <see cref="Id"/> is the id of <see cref="Contact"/>.
/// </summary>
public record ContactItemJson : JsonRecord, IHasId<long>
{
	public ContactItemJsonContact? Contact { get; init; }
	/// <summary>
	/// Each company is a bare ContactRefJson, so a company's own details need a separate read of
	/// that contact.
	/// </summary>
	public ImmutableArray<ContactRefJson>? Company { get; init; }
	public ImmutableArray<PhoneJson>? Phone { get; init; }
	public ImmutableArray<EmailJson>? Email { get; init; }
	public ImmutableArray<AddressJson>? Address { get; init; }

	/// <summary>
	/// An absent Contact gives 0, so all such items share that id.
	/// </summary>
	public long Id => Contact?.Id ?? default;
}

public record ContactItemJsonContact : JsonRecord<long>
{
	/// <summary>
	/// Non-nullable, so an absent flag reads the same as false.
	/// </summary>
	public bool Deleted { get; init; }
	public string? Name { get; init; }
	public string? Title { get; init; }
	public string? First_Name { get; init; }
	public string? Middle_Name { get; init; }
	public string? Last_Name { get; init; }
	public string? Suffix { get; init; }
	public string? Created { get; init; }
	/// <summary>
	/// Created_By is a long? while Modified_By is a string, so the two cannot be compared without
	/// conversion.
	/// </summary>
	public long? Created_By { get; init; }
	public string? Modified { get; init; }
	public string? Modified_By { get; init; }
	public string? Website { get; init; }
	public string? Facebook_Handle { get; init; }
	public string? Linkedin_Handle { get; init; }
	public string? Twitter_Handle { get; init; }
	public string? Comments { get; init; }
	public long? Parent_Id { get; init; }
	public long? People_Type_Id { get; init; }
	public string? Sex_Id { get; init; }
	public string? Marital_Status_Id { get; init; }
	public string? Pronouns { get; init; }
	public string? Social_Security_Number { get; init; }
	public string? Tax_Id_Number { get; init; }
	/// <summary>
	/// Birth and death dates are strings, kept in whatever form the service sends, with no date
	/// parsing.
	/// </summary>
	public string? Birth_Date { get; init; }
	public string? Birth_City { get; init; }
	public string? Birth_Country { get; init; }
	public string? Date_Of_Death { get; init; }
	public string? Nationality { get; init; }
	public long? Demographic_Ethnicity_Id { get; init; }
	/// <summary>
	/// Nullable, so an absent list is null and not a default ImmutableArray that would throw on
	/// use.
	/// </summary>
	public ImmutableArray<string>? Demographic_Races { get; init; }
	/// <summary>
	/// Height and weight stay strings, so comparing or summing them needs parsing first.
	/// </summary>
	public string? Height_Inches { get; init; }
	public string? Weight_Pounds { get; init; }
	public long? Demographic_Eye_Color_Id { get; init; }
	public long? Demographic_Hair_Color_Id { get; init; }
	public string? Immigration_Status { get; init; }
	public string? Interpreter { get; init; }
	public string? Language { get; init; }
	public string? License { get; init; }
	public string? License_State { get; init; }
	public string? Alien_Registration_Number { get; init; }
	public string? Mother_Maiden { get; init; }
}

/// <summary>
/// A contact named by another record.
/// </summary>
public record ContactRefJson : JsonRecord<long>;

public record PhoneJson : JsonRecord<long>
{
	public string? Label { get; init; }
	/// <summary>
	/// Is_Primary is an int rather than a bool here, and on the e-mail and address records as well.
	/// </summary>
	public int Is_Primary { get; init; }
	public string? Digits { get; init; }
}

public record EmailJson : JsonRecord<long>
{
	public int Is_Primary { get; init; }
	public string? Email_Address { get; init; }
}

public record AddressJson : JsonRecord<long>
{
	public string? Label { get; init; }
	public int Is_Primary { get; init; }
	public string? Street_1 { get; init; }
	public string? Street_2 { get; init; }
	public string? City { get; init; }
	public string? State { get; init; }
	public string? Zip { get; init; }
	public string? Country { get; init; }
}

/// <summary>
/// A person or a company as the contact lists give them.
/// </summary>
public record PersonListJson : JsonRecord<long>;

/// <summary>
/// The company list, and the person and company sync records below, add nothing to
/// JsonRecord&lt;long&gt;.
/// </summary>
public record CompanyListJson : JsonRecord<long>;

public record PersonSyncJson : JsonRecord<long>;

public record CompanySyncJson : JsonRecord<long>;

/// <summary>
/// One contact that a search found.
/// </summary>
public record SearchResultItemJson : JsonRecord<long>;

/// <summary>
/// One page of a contact search: its hits, and how many the search found in all.
/// </summary>
public record ContactSearchResponseJson : JsonRecord
{
	public ImmutableArray<SearchResultItemJson>? Hits { get; init; }
	/// <summary>
	/// Both are nullable, so an absent count is null rather than 0, and absent hits are null rather
	/// than empty.
	/// </summary>
	public int? Total { get; init; }
}

public record PeopleTypeListJson : JsonRecord<long>
{
	public int? Display_Order { get; init; }
	public string? Type { get; init; }
}

public record PartyGroupListJson : JsonRecord<long>
{
	public string? GroupName { get; init; }
}

/// <summary>
/// A court, with the addresses it keeps on its own record.
/// </summary>
public record CourtJson : JsonRecord<long>
{
	public bool Active { get; init; }
	public string? Abbreviation { get; init; }
	public string? Dropdown_Label { get; init; }
	public string? Address_Label { get; init; }
	public string? Street_1 { get; init; }
	public string? Street_2 { get; init; }
	public string? City { get; init; }
	public string? State { get; init; }
	public string? Zip { get; init; }
	public string? County { get; init; }
	public string? Country { get; init; }
	/// <summary>
	/// The court's e-mail, phone, fax and website are held only in these properties whose names end
	/// in _Deprecated.
	/// </summary>
	public string? Email_Deprecated { get; init; }
	public string? Alternate_Email_Deprecated { get; init; }
	public string? Phone_Deprecated { get; init; }
	public string? Alternate_Phone_Deprecated { get; init; }
	public string? Alternate_Phone_2_Deprecated { get; init; }
	public string? Fax_Deprecated { get; init; }
	public string? Website_Deprecated { get; init; }
}
