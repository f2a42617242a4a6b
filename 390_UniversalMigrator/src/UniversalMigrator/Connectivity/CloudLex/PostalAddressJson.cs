/*
 * JSON shape for a postal address whose id comes from "address_id" instead of a keyed base record.
 * The debugger display shows the id and street.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.CloudLex;

/// <summary>
/// IHasId&lt;long&gt; is implemented here so the id can carry its own JSON name.
/// </summary>
public record PostalAddressJson : JsonRecord, IHasId<long> {

    /// <summary>
    /// Maps the payload's "address_id" onto Id.
    /// </summary>
    [JsonPropertyName("address_id")]
          public long   Id              { get; init; }
    public string Address_Type    { get; init; } = default!;
    public string Street          { get; init; } = default!;
    public string City            { get; init; } = default!;
    public string State           { get; init; } = default!;
    public string Zip_Code        { get; init; } = default!;
    public string Country         { get; init; } = default!;
    public string House_Building  { get; init; } = default!;

    /// <summary>
    /// The primary flag is a long, as in PhoneNumberJson.
    /// </summary>
    public long Is_Primary  { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Id.Add(Id)
            .Data.Add(Street);

}
