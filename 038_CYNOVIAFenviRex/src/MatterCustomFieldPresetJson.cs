/*
 * Record for one dropdown choice of a custom field: its name, value, order, default flag and
 * parent value.
 */
using System.Text.Json.Serialization;

namespace CYNOVIA.FenviRex
{
    public record MatterCustomFieldPresetJson : JsonBase<string, MatterCustomFieldPresetForeignKeysJson>
    {
        public string Name { get; init; }
        public string Value { get; init; }
        /// <summary>
        /// Unlike the nullable orders on field definitions, ListOrder is a plain long, so an absent
        /// value stays 0.
        /// </summary>
        public long ListOrder { get; init; }

        /// <summary>
        /// IsDefault uses BoolJsonConverter_TF instead of the default boolean handling.
        /// </summary>
        [JsonConverter(typeof(System.Text.Json.Serialization.BoolJsonConverter_TF))]
        public bool IsDefault { get; init;}
        public string ParentValue { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
    }
}
