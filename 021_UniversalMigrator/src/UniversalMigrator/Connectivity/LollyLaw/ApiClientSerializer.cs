/*
 * Shared JSON settings for API payloads. Property names match case-insensitively, trailing commas
 * are accepted, enums are written by their string names and output is indented.
 */
namespace UniversalMigrator.Connectivity.LollyLaw;

public class ApiClientSerializer
    : StaticJsonSerializer<ApiClientSerializer>
{
    protected override JsonSerializerOptions GetOptions()
    {
        var ret = new JsonSerializerOptions();

        ret.AllowTrailingCommas = true;
        ret.PropertyNameCaseInsensitive = true;

        ret.WriteIndented = true;

        ret.Converters.Add(Converters.StringEnumConverter());

        return ret;
    }
}
