/*
 * Holds one UTBMS code entry from JSON, with its type, code, name and remarks, each key required
 * but nullable.
 */
using System;
using System.Text.Json.Serialization;
using UniversalMigrator.Common.Json;

namespace UniversalMigrator.Connectivity.SimpleLaw
{
    public record UtbmsCodeJson : JsonBase<string>
    {
        [JsonPropertyName(nameof(Type))]
        [JsonRequired]
        public virtual string? Type { get; init; }
        [JsonPropertyName(nameof(Code))]
        [JsonRequired]
        public virtual string? Code { get; init; }
        [JsonPropertyName(nameof(Name))]
        [JsonRequired]
        public virtual string? Name { get; init; }
        [JsonPropertyName(nameof(Remarks))]
        [JsonRequired]
        public virtual string? Remarks { get; init; }

        /// <summary>
        /// Unlike the other records here, the display fills its type section with Type before
        /// adding Name to the data section.
        /// </summary>
        public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder)
                .Type
                    .Add(Type)
                .Data
                    .Add(Name);
    }
}
