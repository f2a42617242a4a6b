/*
 * Maps one practice-area JSON object onto an immutable record whose six string properties keep the
 * exact JSON key names. Each key must be present or deserialization fails, though its value may be
 * null.
 */
using System.Text.Json.Serialization;
using UniversalMigrator.Common.Json;

namespace UniversalMigrator.Connectivity.SimpleLaw
{
    public record PracticeArea3Json : JsonBase<string>
    {
        [JsonPropertyName(nameof(LookType))]
        [JsonRequired]
        public virtual string? LookType { get; init; }
        [JsonPropertyName(nameof(PracticeType))]
        [JsonRequired]
        public virtual string? PracticeType { get; init; }
        [JsonPropertyName(nameof(Remarks))]
        [JsonRequired]
        public virtual string? Remarks { get; init; }
        [JsonPropertyName(nameof(ServiceName))]
        [JsonRequired]
        public virtual string? ServiceName { get; init; }
        [JsonPropertyName(nameof(SubPractices))]
        [JsonRequired]
        public virtual string? SubPractices { get; init; }
        [JsonPropertyName(nameof(SubSubPracticeCode))]
        [JsonRequired]
        public virtual string? SubSubPracticeCode { get; init; }

        /// <summary>
        /// The debugger display keeps whatever the base record adds and appends only ServiceName to
        /// its data part.
        /// </summary>
        public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder)
                .Data
                .Add(ServiceName);
    }
}
