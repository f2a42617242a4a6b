/*
 * Holds one conversation summary read from JSON. Its name, topic and staff are nested
 * JsonRecord<string?> values, while the case and name ids are plain strings.
 */
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Valravik
{
    public record ConversationListJson : JsonRecord<string?>
    {
        [JsonPropertyName("Name")]
        public JsonRecord<string?>? Name { get; init; }

        [JsonPropertyName("LastMessageContent")]
        public string? LastMessageContent { get; init; }

        [JsonPropertyName("Staffs")]
        public ImmutableArray<JsonRecord<string?>>? Staffs { get; init; }

        [JsonPropertyName("Topic")]
        public JsonRecord<string?>? Topic { get; init; }

        [JsonPropertyName("CaseId")]
        public string? CaseId { get; init; }

        [JsonPropertyName("NameId")]
        public string? NameId { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            // Appends the last message content after whatever the base adds, so the debugger shows
            // the latest text for each conversation.
            return base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(LastMessageContent);
        }
    }
}
