/*
 * Foreign keys of a dropdown choice, linking it to a data field by string and to a data collection
 * by number.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace CYNOVIA.FenviRex
{
    public record MatterCustomFieldPresetForeignKeysJson : ForeignKeysJson
    {
        public string DataField { get; init; }

        /// <summary>
        /// DataCollection goes through LongParseJsonConverter_Nullable rather than the default
        /// long? handling.
        /// </summary>
        [JsonConverter(typeof(System.Text.Json.Serialization.LongParseJsonConverter_Nullable))]
        public long? DataCollection { get; init; }
    }
}
