/*
 * Holds one conversation entry read from JSON as an immutable record. Links to the topic, case,
 * provider and staff are nested JsonRecord<string?> values. Each timestamp comes in a local and a
 * UTC form, which the record stores side by side without relating them.
 */
using System;
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Valravik
{
    public record ConversationItemListJson : JsonRecord<string?>
    {
        [JsonPropertyName("Topic")]
        public JsonRecord<string?>? Topic { get; init; }

        /// <summary>
        /// Non-nullable DateTime fields like this one become DateTime.MinValue when the JSON omits
        /// them, so a missing date looks the same as that value.
        /// </summary>
        [JsonPropertyName("EntryDateUtc")]
        public DateTime EntryDateUtc { get; init; }

        [JsonPropertyName("EntryDate")]
        public DateTime EntryDate { get; init; }

        /// <summary>
        /// Nullable, so an absent or null entry id stays null instead of becoming 0.
        /// </summary>
        [JsonPropertyName("EntryId")]
        public long? EntryId { get; init; }

        [JsonPropertyName("Staff")]
        public JsonRecord<string?>? Staff { get; init; }

        [JsonPropertyName("Text")]
        public string? Text { get; init; }

        [JsonPropertyName("Subject")]
        public string? Subject { get; init; }

        [JsonPropertyName("LastModified")]
        public DateTime LastModified { get; init; }

        [JsonPropertyName("Case")]
        public JsonRecord<string?>? Case { get; init; }

        [JsonPropertyName("Provider")]
        public JsonRecord<string?>? Provider { get; init; }

        /// <summary>
        /// Null means the JSON had no array here, while an empty JSON array gives a non-null value
        /// with zero items.
        /// </summary>
        [JsonPropertyName("Attachments")]
        public ImmutableArray<object>? Attachments { get; init; }

        [JsonPropertyName("NoteType")]
        public string? NoteType { get; init; }

        /// <summary>
        /// Email, PhoneCall and Value are typed as object, so System.Text.Json returns their raw
        /// JSON as a JsonElement rather than as a typed model.
        /// </summary>
        [JsonPropertyName("Email")]
        public object? Email { get; init; }

        [JsonPropertyName("PhoneCall")]
        public object? PhoneCall { get; init; }

        [JsonPropertyName("TextMessage")]
        public TextMessageJson? TextMessage { get; init; }

        [JsonPropertyName("Value")]
        public object? Value { get; init; }

        [JsonPropertyName("IsPlainText")]
        public bool IsPlainText { get; init; }

        [JsonPropertyName("StaffModified")]
        public JsonRecord<string?>? StaffModified { get; init; }

        [JsonPropertyName("StaffCreated")]
        public JsonRecord<string?>? StaffCreated { get; init; }

        [JsonPropertyName("DateCreatedUtc")]
        public DateTime DateCreatedUtc { get; init; }

        [JsonPropertyName("DateCreated")]
        public DateTime DateCreated { get; init; }

        [JsonPropertyName("DateModified")]
        public DateTime DateModified { get; init; }

        [JsonPropertyName("DateModifiedUtc")]
        public DateTime DateModifiedUtc { get; init; }

        /// <summary>
        /// Adds nothing of its own, so the debugger text is whatever the base record builds.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder);
        }
    }
}
