/*
 * Holds one adverse party as plain data: name or organization, personal descriptors, lookup-coded
 * attributes, phone numbers with notes, address, alert text and identifiers. Every property is
 * init-only, so values are set only when the record is created, and a changed copy needs a
 * with-expression.
 */
namespace UniversalMigrator.Connectivity.LegalServer;

/// <summary>
/// Being a record, two instances compare equal when all their property values match, including
/// members inherited from UuidBase&lt;long&gt;.
/// </summary>
public record AdversePartyJson : UuidBase<long>
{
    public string First { get; init; }
    public string Last { get; init; }
    public string Middle { get; init; }
    public string Suffix { get; init; }
    public string Organization_Name { get; init; }
    /// <summary>
    /// Null means no birth date was given; DateOnly holds a calendar day with no time or time zone.
    /// </summary>
    public System.DateOnly? Date_Of_Birth { get; init; }
    /// <summary>
    /// Nullable, so an unset flag stays distinct from false.
    /// </summary>
    public bool? Approximate_DoB { get; init; }
    public LookupValueJson Business_Type { get; init; }
    public LookupValueJson Relationship_Type { get; init; }
    public LookupValueJson Language { get; init; }
    public string Height { get; init; }
    public string Weight { get; init; }
    public string Eye_Color { get; init; }
    public string Hair_Color { get; init; }
    public LookupValueJson Race { get; init; }
    public string Drivers_License { get; init; }
    public string Visa_Number { get; init; }
    public LookupValueJson Immigration_Status { get; init; }
    public LookupValueJson Marital_Status { get; init; }
    /// <summary>
    /// Each phone number has a matching _Note string beside it; the pair are separate properties
    /// and either may be null.
    /// </summary>
    public string Phone_Home { get; init; }
    public string Phone_Home_Note { get; init; }
    public string Phone_Business { get; init; }
    public string Phone_Business_Note { get; init; }
    public string Phone_Mobile { get; init; }
    public string Phone_Mobile_Note { get; init; }
    public string Phone_Fax { get; init; }
    public string Phone_Fax_Note { get; init; }
    public string Street_Address { get; init; }
    public string Street_Address_2 { get; init; }
    public string City { get; init; }
    public string State { get; init; }
    public string Zip_Code { get; init; }
    public LookupValueJson County { get; init; }
    public string Adverse_Party_Alert { get; init; }
    public string Adverse_Party_Note { get; init; }
    /// <summary>
    /// Unlike the other flag this is a plain bool, so when no value is assigned it is false.
    /// </summary>
    public bool Active { get; init; }
    public string Email { get; init; }
    public LookupValueJson Gender { get; init; }
    public string Ssn { get; init; }
}
