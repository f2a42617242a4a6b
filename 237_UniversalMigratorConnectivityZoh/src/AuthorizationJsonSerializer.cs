using System.Text.Json;

namespace UniversalMigrator.Connectivity.Zoho;

internal class AuthorizationJsonSerializer : StaticJsonSerializer<AuthorizationJsonSerializer>
{
    /// <summary>
    /// Same reading rules as the default serializer, but written on one line so the state stays
    /// short inside the link.
    /// </summary>
    protected override JsonSerializerOptions GetOptions() =>
        new JsonSerializerOptions
        {
            AllowTrailingCommas = true,
            PropertyNameCaseInsensitive = true,
            WriteIndented = false,
            Converters = { System.Text.Json.Converters.StringEnumConverter() }
        };
}
