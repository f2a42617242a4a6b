/*
 * Supplies the JSON settings behind ApiClientSerializer.Instance: trailing commas are accepted,
 * property names match regardless of case, and written JSON is indented.
 */
#region

using System.Text.Json;

#endregion

namespace UniversalMigrator.Connectivity.Google;

public class ApiClientSerializer : StaticJsonSerializer<ApiClientSerializer>
{
    protected override JsonSerializerOptions GetOptions()
    {
        return new JsonSerializerOptions()
        {
            AllowTrailingCommas = true,
            PropertyNameCaseInsensitive = true,
            WriteIndented = true,
            Converters = { System.Text.Json.Converters.StringEnumConverter() },
        };
    }
}
