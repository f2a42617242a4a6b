/*
 * Holds one UTBMS task code from JSON, linked to its category through UtbmsCategoryId as a plain
 * string.
 */
using System.Text.Json.Serialization;
using UniversalMigrator.Common.Json;

namespace UniversalMigrator.Connectivity.SimpleLaw
{
    public record UtbmsTaskCodeJson : JsonBase<string>
    {
        /// <summary>
        /// This record does not check that the id matches a known category; the value is kept as
        /// given, and only the key must exist.
        /// </summary>
        [JsonPropertyName(nameof(UtbmsCategoryId))]
        [JsonRequired]
        public virtual string? UtbmsCategoryId { get; init; }
        [JsonPropertyName(nameof(Name))]
        [JsonRequired]
        public virtual string? Name { get; init; }
        [JsonPropertyName(nameof(Code))]
        [JsonRequired]
        public virtual string? Code { get; init; }
        [JsonPropertyName(nameof(Remarks))]
        [JsonRequired]
        public virtual string? Remarks { get; init; }

        public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder)
                .Data
                .Add(Name);
    }
}
