using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using CYNOVIA.FenviRex.Anything;

// https://docs.fenvirex.com/api/1/Contacts/
// This data model is quite gnarly so we may not model all if it.

namespace CYNOVIA.FenviRex;

/// <summary>
/// Record type, so equality compares every property value and ToString lists them all; the id type
/// and foreign-key shape come from the JsonBase type arguments.
/// </summary>
public record ContactJson : JsonBase<long, ContactForeignKeysJson>
{
	
	public required string DisplayName { get; init; }
	
	public required string Reference  { get; init; }

    /// <summary>
    /// The service sends this flag as the text T or F rather than a JSON boolean, so the default
    /// bool reading would fail without this converter.
    /// </summary>
    [JsonConverter(typeof(BoolJsonConverter_TF))] // weird reader has bool expressed as T/F.
    public bool IsCompany { get; init; }
	
	public required string CompanyName  { get; init; }
	
	public required string Salutation  { get; init; }
	
	public required string FirstName  { get; init; }
	
	public required string MiddleName  { get; init; }
	
	public required string LastName  { get; init; }
	
	public required string Suffix  { get; init; }
	
	public required string PreferredName  { get; init; }
	
	public required string Aliases  { get; init; }
	
	public required string PhysicalAddressLine1  { get; init; }
	
	public required string PhysicalAddressLine2  { get; init; }
	
	public required string PhysicalCity  { get; init; }
	
	public required string PhysicalStateProvince  { get; init; }
	
	public required string PhysicalPostCode  { get; init; }
	
	public required string MailingAddressLine1  { get; init; }
	
	public required string MailingAddressLine2  { get; init; }
	
	public required string MailingCity  { get; init; }
	
	public required string MailingStateProvince  { get; init; }
	
	public required string MailingPostCode  { get; init; }
	
	public required string Phone1Label  { get; init; }
	// In theory these could be keys to other FenviRex tables so may need proper DataTypes.
	public long? Phone1Country  { get; init; }
	
	public long? Phone1Area  { get; init; }
	
	public required string Phone1Number  { get; init; }
	
	public required string Phone1Notes  { get; init; }
	
	public required string Phone2Label  { get; init; }
	// In theory these could be keys to other FenviRex tables so may need proper DataTypes.
	public long? Phone2Country  { get; init; }
	
	public long? Phone2Area  { get; init; }
	
	public required string Phone2Number  { get; init; }
	
	public required string Phone2Notes  { get; init; }
	
	public required string Phone3Label  { get; init; }
	// In theory these could be keys to other FenviRex tables so may need proper DataTypes.
	public long? Phone3Country  { get; init; }
	
	public long? Phone3Area  { get; init; }
	
	public required string Phone3Number  { get; init; }
	
	public required string Phone3Notes  { get; init; }
	
	public required string Phone4Label  { get; init; }
	// In theory these could be keys to other FenviRex tables so may need proper DataTypes.
	public long? Phone4Country  { get; init; }
	
	public long? Phone4Area  { get; init; }
	
	public required string Phone4Number  { get; init; }
	
	public required string Phone4Notes  { get; init; }
	
	public required string Fax  { get; init; }
	
	public required string Sms  { get; init; }
	
	public required string Email  { get; init; }
	
	public required string Website  { get; init; }
	
	public required string Occupation  { get; init; }
	public  string? TaxNumber { get; init; } // "123456789"

	/// <summary>
	/// Read as a DateTime with time of day, not a bare date; null when the service gives no value.
	/// </summary>
	public DateTime? BirthTimestamp { get; init; } // "1967-07-03T08:08:00Z",
	
	public DateTime? DeathTimestamp { get; init; } // "1967-07-03T08:08:00Z",
	
	public required string DateOfBirthStatus  { get; init; }
	
	public required string CountryIdOfBirth  { get; init; }
	
	public required string CitizenOfCountryId  { get; init; }
	
	public required string PrimaryLanguage  { get; init; }
	
	public required string DisabilityStatus  { get; init; }
	
	public required string CulturalIdentity  { get; init; }

	/// <summary>
	/// Nullable, so a missing year stays null, while an explicit 0 is kept as 0.
	/// </summary>
	public long? YearOfArrival { get; init; } // 0,
	
	public required string MaritalStatus  { get; init; }
	
	public required string Gender  { get; init; }
	
	public required string GenderTypeName  { get; init; }

    /// <summary>
    /// Same T/F text encoding as IsCompany, read through the same converter.
    /// </summary>
    [JsonConverter(typeof(BoolJsonConverter_TF))]
    public bool IsDeceased { get; init; }

    /// <summary>
    /// Keeps the base class's debugger text and appends only DisplayName, so the debugger view
    /// stays short even though the record has many fields.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(DisplayName);

}
