/*
 * Declares a query endpoint on the default path PartyAddress and the record it is typed with,
 * which links a party id to an address id.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.CasePacer;

public class PartyPostalAddressEndpoint : QueryEndpoint<PartyPostalAddressJson>
{
    protected override string GetDefaultPath()
        => "PartyAddress";
}

public record PartyPostalAddressJson : JsonRecord<long>, IModified
{
    [JsonPropertyName("PartyAddressId")]
    public override long Id
    {
        get => base.Id;
        init => base.Id = value;
    }

    public long? PartyId { get; init; }
    public long? AddressId { get; init; }
    /// <summary>
    /// Non-nullable, so a payload without IsPrimary leaves it false.
    /// </summary>
    public bool IsPrimary { get; init; }
    public DateTimeOffset? Modified { get; init; }
}
