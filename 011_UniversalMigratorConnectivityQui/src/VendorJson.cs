/*
 * Maps a vendor JSON object onto an immutable record whose init-only properties System.Text.Json
 * fills, each JsonPropertyName binding a JSON key to a differently named property. Email, phone
 * and web fields pass through custom converters so they land in plain string properties, while
 * reference and address fields stay nested record types. The debugger display adds the display
 * name to what the base record shows.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Quickbooks;

public record VendorJson : JsonBase
{
	[JsonPropertyName("APAccountRef")]
	public RefJson ApAccountId { get; init; }

	[JsonPropertyName("CurrencyRef")]
	public RefJson CurrencyId { get; init; }

	[JsonPropertyName("TermRef")]
	public RefJson TermId { get; init; }

	[JsonPropertyName("DisplayName")]
	public string Name_Display { get; init; }

	[JsonPropertyName("Title")]
	public string Name_Title { get; init; }

	[JsonPropertyName("GivenName")]
	public string Name_First { get; init; }

	[JsonPropertyName("MiddleName")]
	public string Name_Middle { get; init; }

	[JsonPropertyName("FamilyName")]
	public string Name_Last { get; init; }

	[JsonPropertyName("Suffix")]
	public string Name_Suffix { get; init; }

	[JsonPropertyName("CompanyName")]
	public string Name_Company { get; init; }

	[JsonPropertyName("PrintOnCheckName")]
	public string Name_OnCheck { get; init; }

	[JsonPropertyName("Notes")]
	public string Notes { get; init; }

	/// <summary>
	/// The converter attribute makes the serializer hand this property's JSON value to the named
	/// converter instead of reading it as a JSON string, so the converter decides the resulting
	/// string.
	/// </summary>
	[JsonPropertyName("PrimaryEmailAddr"), JsonConverter(typeof(EmailAddressJsonToStringConverter))]
	public string Email_Primary { get; init; }

	[JsonPropertyName("PrimaryPhone"), JsonConverter(typeof(PhoneNumberJsonToStringConverter))]
	public string Phone_Primary { get; init; }

	[JsonPropertyName("AlternatePhone"), JsonConverter(typeof(PhoneNumberJsonToStringConverter))]
	public string Phone_Secondary { get; init; }

	[JsonPropertyName("Fax"), JsonConverter(typeof(PhoneNumberJsonToStringConverter))]
	public string Phone_Fax { get; init; }

	[JsonPropertyName("Mobile"), JsonConverter(typeof(PhoneNumberJsonToStringConverter))]
	public string Phone_Mobile { get; init; }

	[JsonPropertyName("BillAddr")]
	public PostalAddressJson Address_Billing { get; init; }

	[JsonPropertyName("WebAddr"), JsonConverter(typeof(WebAddressJsonToStringConverter))]
	public string WebAddress { get; init; }

	/// <summary>
	/// These flags are non-nullable, so a key missing from the JSON leaves them false rather than
	/// unknown.
	/// </summary>
	[JsonPropertyName("Vendor1099")]
	public bool Is1099 { get; init; }

	[JsonPropertyName("Active")]
	public bool IsActive { get; init; }

	[JsonPropertyName("T4AEligible")]
	public bool IsT4AEligible { get; init; }

	[JsonPropertyName("T5018Eligible")]
	public bool IsT5018Eligible { get; init; }

	/// <summary>
	/// Nullable so an absent or null rate stays null and is not confused with a real rate of 0.
	/// </summary>
	[JsonPropertyName("CostRate")]
	public decimal? Rate_Cost { get; init; }

	[JsonPropertyName("BillRate")]
	public decimal? Rate_Bill { get; init; }

	[JsonPropertyName("AcctNum")]
	public string Identifier_Account { get; init; }

	[JsonPropertyName("BusinessNumber")]
	public string Identifier_Business { get; init; }

	[JsonPropertyName("TaxIdentifier")]
	public string Identifier_Tax_Primary { get; init; }

	[JsonPropertyName("GSTIN")]
	public string GSTIN { get; init; }

	[JsonPropertyName("GSTRegistrationType")]
	public string GSTRegistrationType { get; init; }

	/// <summary>
	/// Unlike the rates, a missing balance deserializes as 0.
	/// </summary>
	[JsonPropertyName("Balance")]
	public decimal Balance { get; init; }

	[JsonPropertyName("Source")]
	public string Source { get; init; }

	/// <summary>
	/// Keeps whatever the base builder holds and appends the display name to its data.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name_Display);
};
