using System.Text.Json;

namespace UniversalMigrator.Connectivity.Galnonix;

/// <summary>
/// Reads response bodies with System.Text.Json's defaults.
/// </summary>
internal static class JsonExtensions
{
    public static T? Deserialize<T>(this string Json) => JsonSerializer.Deserialize<T>(Json);

    /// <summary>
    /// The value, or default when the document does not fit T.
    /// </summary>
    public static T? TryDeserialize<T>(this JsonDocument Json)
    {
        try
        {
            return Json.Deserialize<T>();
        }
        catch (JsonException)
        {
            return default;
        }
    }
}
