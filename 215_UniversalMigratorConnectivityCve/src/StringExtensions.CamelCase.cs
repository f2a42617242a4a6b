using System.Text.Json;

namespace UniversalMigrator.Connectivity.Cvent;

internal static class StringExtensions_CamelCase
{
    /// <summary>
    /// The name as the JSON camel-case policy writes it ("Locale" gives "locale").
    /// </summary>
    public static string CamelCase(this string This) => JsonNamingPolicy.CamelCase.ConvertName(This);
}
