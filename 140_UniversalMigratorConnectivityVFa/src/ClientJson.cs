using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.VFairs;

/// <summary>
/// Represents VFairs API response for client/organization list.
/// </summary>
internal record ClientPageContainerJson : ResponseJson
{
    /// <summary>
    /// Null when "data" is absent or null, which is distinct from an empty page.
    /// </summary>
    [JsonPropertyName("data")]
    public ImmutableArray<ClientJson>? Clients { get; init; }
}

/// <summary>
/// Represents an organization/client from VFairs API.
/// </summary>
public record ClientJson : JsonRecord<long>
{
    /// <summary>
    /// Event ids arrive as a single string and are not split here.
    /// </summary>
    [JsonPropertyName("event_ids")]
    public string? Event_Ids { get; init; }

    [JsonPropertyName("name")]
    public required string Name { get; init; }

    /// <summary>
    /// Adds the organisation name after the base debugger display.
    /// </summary>
    [CompilerGenerated]
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
}
