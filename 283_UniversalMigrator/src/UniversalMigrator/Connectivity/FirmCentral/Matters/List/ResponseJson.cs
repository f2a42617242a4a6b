/*
 * Top-level matter-list response: the records array as Matters, plus total_count.
 */
using System.Collections.Immutable;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.FirmCentral.Matters.List
{
    public record ResponseJson : JsonBase
    {
        [JsonPropertyName("records")]
        public ImmutableList<MatterJson>? Matters { get; init; } = ImmutableList.Create<MatterJson>();

        [JsonPropertyName("total_count")]
        public long? TotalCount { get; init; }

        /// <summary>
        /// Adds the matter count and total to the base debugger text; a null Matters list shows a
        /// blank count instead of throwing.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
            base.GetDebuggerDisplayBuilder(Builder).Data
                .Add($"Matters: {Matters?.Count}").Postfix
                .Add($"TotalCount: {TotalCount}");
    }
}
