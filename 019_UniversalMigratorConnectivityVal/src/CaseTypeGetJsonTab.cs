/*
 * Maps one tab of a case type, read from JSON, onto an immutable record; each property binds by
 * its JsonPropertyName, and both flags stay false when the JSON omits them.
 */
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Valravik
{
    public record CaseTypeGetJsonTab : JsonRecord<string?>
    {
        [JsonPropertyName("Active")]
        public bool Active { get; init; }

        [JsonPropertyName("Editable")]
        public bool Editable { get; init; }

        [JsonPropertyName("UserDefinedSetupAction")]
        public string? UserDefinedSetupAction { get; init; }

        [JsonPropertyName("TabDescription")]
        public string? TabDescription { get; init; }

        [JsonPropertyName("Title")]
        public string? Title { get; init; }
    }
}
