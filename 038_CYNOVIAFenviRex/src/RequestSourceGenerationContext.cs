using System.Text.Json.Serialization;

namespace CYNOVIA.FenviRex
{
    // ReSharper disable RedundantNameQualifier
    // ReSharper disable InconsistentNaming
    // ReSharper disable UnusedParameter.Local

    [JsonSerializable(typeof(RateRequest))]
    [JsonSerializable(typeof(PracticeAreaRequest))]

    [JsonSourceGenerationOptions(
        PropertyNamingPolicy = JsonKnownNamingPolicy.CamelCase,
        IgnoreReadOnlyProperties = true,
        IncludeFields = false,
        DefaultBufferSize = 512)]
    public partial class RequestSourceGenerationContext : JsonSerializerContext
    {
        // ReSharper restore UnusedParameter.Local
        // ReSharper restore InconsistentNaming
        // ReSharper restore RedundantNameQualifier
    }
}
