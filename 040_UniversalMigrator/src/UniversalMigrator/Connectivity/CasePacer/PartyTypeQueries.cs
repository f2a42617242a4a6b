/*
 * Declares a query endpoint on the default path PartyType and its record type, whose Id maps to
 * PartyTypeId and which carries a name and modification time.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.CasePacer;

public class PartyTypeEndpoint : QueryEndpoint<PartyTypeJson>
{
    protected override string GetDefaultPath()
        => "PartyType";
}

public record PartyTypeJson : JsonRecord<long>, IModified
{
    [JsonPropertyName("PartyTypeId")]
    public override long Id
    {
        get => base.Id;
        init => base.Id = value;
    }

    public string? PartyTypeName { get; init; }
    public DateTimeOffset? Modified { get; init; }

    /// <summary>
    /// Adds the party type name to the base debugger display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(PartyTypeName);
}
