/*
 * Binds the same four upper-case JSON keys and element types as ContactAddressFieldsJson, but
 * under different property names and internal visibility; any key absent from the payload leaves
 * its array null.
 */
namespace UniversalMigrator.Connectivity.ZolaSuite;

[JsonRecordContract]
internal partial record ContactAddressPersonFieldsJson : JsonRecord
{
    [JsonPropertyName("PHONETYPELIST")]
    public ImmutableArray<ContactPhoneTypeJson>? PhoneTypeList { get; init; } = default!;

    [JsonPropertyName("IMTYPELIST")]
    public ImmutableArray<ContactInstantMessengerTypeJson>? ImTypeList { get; init; } = default!;

    [JsonPropertyName("ADDRTYPELIST")]
    public ImmutableArray<ContactAddressTypeJson>? AddressTypeList { get; init; } = default!;

    [JsonPropertyName("COUNTRYLIST")]
    public ImmutableArray<ContactCountryTypeJson>? CountryList { get; init; } = default!;
}
