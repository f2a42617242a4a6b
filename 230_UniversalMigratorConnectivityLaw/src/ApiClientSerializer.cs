/*
 * Supplies the API's JSON options: case-insensitive property names, trailing commas allowed,
 * numbers read from quoted strings, enums through a string converter, and indented output.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Lawcus;

public class ApiClientSerializer : StaticJsonSerializer<ApiClientSerializer>
{
  protected override JsonSerializerOptions GetOptions()
  {
    return new()
    {
      AllowTrailingCommas = true,
      PropertyNameCaseInsensitive = true,
      WriteIndented = true,
      NumberHandling = JsonNumberHandling.AllowReadingFromString,
      Converters =
      {
        Converters.StringEnumConverter(),
      },
    };
  }
}
