/*
 * Holds the shared JSON settings for API replies: property names match case-insensitively,
 * trailing commas are accepted, enums go through a string converter, and output is indented.
 */
namespace UniversalMigrator.Connectivity.CasePacer
{

    public class ApiClientSerializer : StaticJsonSerializer<ApiClientSerializer>
    {
        protected override System.Text.Json.JsonSerializerOptions GetOptions()
        {
            return new System.Text.Json.JsonSerializerOptions() { AllowTrailingCommas = true, PropertyNameCaseInsensitive = true, WriteIndented = true, Converters = { System.Text.Json.Converters.StringEnumConverter() } };
        }

    }

}
