/*
 * Describes the contact field option lists as four nullable immutable arrays, each bound to an
 * upper-case JSON key, so a payload lacking a key leaves that property null rather than empty.
 */
namespace UniversalMigrator.Connectivity.ZolaSuite;

[JsonRecordContract]
public partial record ContactAddressFieldsJson : JsonRecord
{
    [JsonPropertyName("PHONETYPELIST")]
    public ImmutableArray<ContactPhoneTypeJson>? PhoneTypes { get; init; } = default!;

    [JsonPropertyName("IMTYPELIST")]
    public ImmutableArray<ContactInstantMessengerTypeJson>? InstantMessengerTypes { get; init; } = default!;

    [JsonPropertyName("ADDRTYPELIST")]
    public ImmutableArray<ContactAddressTypeJson>? AddressTypes { get; init; } = default!;

    [JsonPropertyName("COUNTRYLIST")]
    public ImmutableArray<ContactCountryTypeJson>? CountryTypes { get; init; } = default!;
}
