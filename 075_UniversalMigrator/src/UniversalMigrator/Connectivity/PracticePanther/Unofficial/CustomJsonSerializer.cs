/*
 * JSON settings for this API: property names match regardless of case, null properties are left
 * out when writing, and DateTimeOffset values, nullable or not, go through the epoch converters.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.PracticePanther.Unofficial
{
  internal class CustomJsonSerializer : StaticJsonSerializer<CustomJsonSerializer>
  {
    protected override JsonSerializerOptions GetOptions() => new()
    {
      PropertyNameCaseInsensitive = true,
      DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull,
      Converters = { new DateTimeOffsetEpochJsonConverter(), new NullableDateTimeOffsetEpochJsonConverter() }
    };
  }

  public static class ConfiguredJsonSerializers
  {
    /// <summary>
    /// Public access point to the shared instance, so callers outside this assembly use these
    /// settings without seeing the internal class.
    /// </summary>
    public static ConfiguredJsonSerializer Default { get; } = CustomJsonSerializer.Instance;
  }
}
