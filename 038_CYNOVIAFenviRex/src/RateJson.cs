using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using CYNOVIA.FenviRex.Serialization;

namespace CYNOVIA.FenviRex
{
    // This serializes JSON returned by the REST API. A source generator ensures
    // that JsonSerializer methods know how to deserialize objects of the model
    // type at run-time.
    //
    // See: https://learn.microsoft.com/en-us/dotnet/standard/
    // serialization/system-text-json/source-generation
    
    public partial record RateJson : JsonBase<System.Int64, RateForeignKeysJson>
    {
        /// <summary>
        /// Required members make deserialization throw when the server leaves them out.
        /// </summary>
        public required decimal Amount { get; init; } 

        /// <summary>
        /// Nullable, so a missing flag stays null instead of becoming false.
        /// </summary>
        [JsonConverter(typeof(BoolJsonConverter_TF))]
        public bool? DisplayTimeInMinutes { get; init; }

        /// <summary>
        /// A dedicated converter parses the server's date format; plain DateTime parsing is not
        /// used here.
        /// </summary>
        [JsonConverter(typeof(JsonDateTimeConverter))]
        public DateTime? StartDate { get; init; }

        /// <summary>
        /// Optional lets a reader tell an absent name apart from an explicit null.
        /// </summary>
        public Optional<string?> CustomName { get; init; }

        public required short DecimalPlacesDisplayed { get; init; }
    }   
}
