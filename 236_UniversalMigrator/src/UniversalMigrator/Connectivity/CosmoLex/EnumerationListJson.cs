using UniversalMigrator.Data.Tables;

using System.Collections.Immutable;
using System.Linq;
using System.Text.Json.Serialization;
using NodaTime;
using UniversalMigrator.Connectivity.CosmoLex.Serialization;

namespace UniversalMigrator.Connectivity.CosmoLex;

/// <summary>
/// JSON DTO wrapping the reference data lists. Each property maps to a different enumeration category
/// (currencies, countries, states, custom field data types) and is populated only when that enumeration
/// was included in the response.
/// </summary>
public record EnumerationListJson : JsonBase
{
    /// <summary>
    /// The list of currencies, populated from currencyEnumerations.
    /// </summary>
    [JsonPropertyName("currencyEnumerations")]
    public ImmutableArray<LongEnumerationJson>? Currency { get; init; }

    /// <summary>
    /// The list of countries, populated from countryEnumerations.
    /// </summary>
    [JsonPropertyName("countryEnumerations")]
    public ImmutableArray<CountryEnumerationJson>? CountryList { get; init; }

    /// <summary>
    /// The list of states and provinces, populated from stateEnumerations.
    /// </summary>
    [JsonPropertyName("stateEnumerations")]
    public ImmutableArray<LongEnumerationJson>? States { get; init; }

    /// <summary>
    /// The list of custom field data types, populated from customFieldDataTypeEnumerations.
    /// </summary>
    [JsonPropertyName("customFieldDataTypeEnumerations")]
    public ImmutableArray<CustomFieldDataTypeEnumerationJson>? CustomFieldDataTypeList { get; init; }
}
