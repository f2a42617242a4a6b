/*
 * Binds a task entry JSON object to an immutable record holding a time span, two entity ids, a
 * subject and a description. All six keys are mandatory on input, but each value may be null.
 */
using System;
using System.Text.Json.Serialization;
using UniversalMigrator.Common.Json;

namespace UniversalMigrator.Connectivity.SimpleLaw
{
    public record TaskEntryJson : JsonBase<string>
    {
        /// <summary>
        /// DateTimeOffset keeps the offset written in the JSON text, so a value read here is not
        /// converted to UTC.
        /// </summary>
        [JsonPropertyName(nameof(FromTimeUtc))]
        [JsonRequired]
        public virtual System.DateTimeOffset? FromTimeUtc { get; init; }
        [JsonPropertyName(nameof(ToTimeUtc))]
        [JsonRequired]
        public virtual System.DateTimeOffset? ToTimeUtc { get; init; }
        [JsonPropertyName(nameof(ForEntityId))]
        [JsonRequired]
        public virtual string? ForEntityId { get; init; }
        [JsonPropertyName(nameof(WithEntityId))]
        [JsonRequired]
        public virtual string? WithEntityId { get; init; }
        [JsonPropertyName(nameof(Subject))]
        [JsonRequired]
        public virtual string? Subject { get; init; }
        [JsonPropertyName(nameof(Description))]
        [JsonRequired]
        public virtual string? Description { get; init; }

        public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder)
                .Data
                .Add(Subject);
    }
}
