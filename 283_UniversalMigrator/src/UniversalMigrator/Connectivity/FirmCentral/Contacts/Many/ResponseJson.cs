/*
 * Maps a JSON response carrying a contact list and an optional total count, and adds both to the
 * debugger display text built by the base record.
 */
using System.Collections.Immutable;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.FirmCentral.Contacts.Many;

public record ResponseJson : JsonBase {

    [JsonPropertyName("contacts")]
    public ImmutableList<ContactJson> Contacts { get; init; } = [];

    [JsonPropertyName("total_count")]
    public long? TotalCount { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).Data
            .Add($"Contacts: {Contacts?.Count}").Postfix
            .Add($"TotalCount: {TotalCount}");

}
