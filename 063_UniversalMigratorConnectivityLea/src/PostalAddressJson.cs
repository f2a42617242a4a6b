/*
 * Holds one postal address read from JSON, with AddressType mapped from the type field to
 * PostalAddressType. The other parts, from street number to special instructions, are separate
 * strings that default to empty when the JSON omits them.
 */
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Leap;

using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;

public record PostalAddressJson : DisplayRecord
{
    [JsonPropertyName("type")] public PostalAddressType AddressType { get; init; }

    [JsonPropertyName("number")] public string Number { get; init; } = "";
    [JsonPropertyName("suburb")] public string Suburb { get; init; } = "";
    [JsonPropertyName("street")] public string Street { get; init; } = "";
    [JsonPropertyName("state")] public string State { get; init; } = "";
    [JsonPropertyName("county")] public string County { get; init; } = "";
    [JsonPropertyName("post_code")] public string PostCode { get; init; } = "";
    [JsonPropertyName("country")] public string Country { get; init; } = "";
    [JsonPropertyName("property_building_name")] public string PropertyBuildingName { get; init; } = "";
    [JsonPropertyName("level_unit_shop")] public string LevelUnitShop { get; init; } = "";
    [JsonPropertyName("special_instructions")] public string SpecialInstructions { get; init; } = "";

    /// <summary>
    /// The debugger view shows only the address type plus Number, Suburb and Street. Other parts,
    /// such as post code and country, stay in the record but are left out of the summary.
    /// </summary>
    [DebuggerStepThrough]
    [ExcludeFromCodeCoverage]
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).Type.Add(AddressType).Data.Add([Number, Suburb, Street]);
}
