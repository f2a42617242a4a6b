/*
 * Extends the base activity record with billing fields: UTBMS ids, a rate type, duration parts and
 * a rate.
 */
using System.Text.Json.Serialization;
using UniversalMigrator.Common.Json;

namespace UniversalMigrator.Connectivity.SimpleLaw
{
    public record TimeActivityJson : ActivityJson
    {
        [JsonPropertyName(nameof(UtbmsActivityId))]
        [JsonRequired]
        public virtual string? UtbmsActivityId { get; init; }
        [JsonPropertyName(nameof(UtbmsTaskCodeId))]
        [JsonRequired]
        public virtual string? UtbmsTaskCodeId { get; init; }
        [JsonPropertyName(nameof(RateType))]
        [JsonRequired]
        public virtual string? RateType { get; init; }
        /// <summary>
        /// Hours, Minutes and Rate are non-nullable, so a JSON null for any of them fails
        /// deserialization, not just a missing key.
        /// </summary>
        [JsonPropertyName(nameof(Hours))]
        [JsonRequired]
        public virtual double Hours { get; init; }
        [JsonPropertyName(nameof(Minutes))]
        [JsonRequired]
        public virtual double Minutes { get; init; }
        [JsonPropertyName(nameof(Rate))]
        [JsonRequired]
        public virtual decimal Rate { get; init; }
    }
}
