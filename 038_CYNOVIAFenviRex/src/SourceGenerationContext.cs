using System.Text.Json.Serialization;

namespace CYNOVIA.FenviRex
{
    // ReSharper disable RedundantNameQualifier
    // ReSharper disable InconsistentNaming
    // ReSharper disable UnusedParameter.Local

    [JsonSerializable(typeof(PracticeAreaJson))]
    [JsonSerializable(typeof(RateJson))]
    [JsonSerializable(typeof(RateForeignKeysJson))]

    [JsonSourceGenerationOptions(
        PropertyNameCaseInsensitive = true, 
        PropertyNamingPolicy = JsonKnownNamingPolicy.CamelCase, 
        NumberHandling = JsonNumberHandling.AllowReadingFromString,
        Converters = [typeof(BoolJsonConverter_TF)])]

    public partial class SourceGenerationContext : System.Text.Json.Serialization.JsonSerializerContext
    {
        // ReSharper restore UnusedParameter.Local
        // ReSharper restore InconsistentNaming
        // ReSharper restore RedundantNameQualifier
    }
}
