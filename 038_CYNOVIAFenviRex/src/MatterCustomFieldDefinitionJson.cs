/*
 * Describes one custom field definition record, carrying display HTML, data type, form and list
 * order, label and required flag, with its links held in the foreign keys record given to
 * JsonBase.
 */
using System.Text.Json.Serialization;

namespace CYNOVIA.FenviRex
{
    public record MatterCustomFieldDefinitionJson : JsonBase<string, MatterCustomFieldDefinitionForeignKeysJson>
    {
        public string CustomHtmlAbove { get; init; }
        public string CustomHtmlBelow { get; init;}
        public CustomFieldDefinitionDataType DataType { get; init; }
        public string Description { get; init; }
        public long? FormOrder { get; init; }
        public string Label { get; init; }
        public long? ListOrder { get; init;}
        public string Name { get; init; }

        /// <summary>
        /// Required is read and written through BoolJsonConverter_TF instead of the default JSON
        /// boolean handling.
        /// </summary>
        [JsonConverter(typeof(System.Text.Json.Serialization.BoolJsonConverter_TF))]
        public bool Required { get; init;}

        /// <summary>
        /// Debugger display adds Label after whatever the base builder puts in Data.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Label);
    }
}
