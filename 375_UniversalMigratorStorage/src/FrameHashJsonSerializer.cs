/*
 * Sets up JSON options for a serializer whose output does not depend on declaration order.
 * Properties are written sorted by name, which keeps the text of an object steady from one run to
 * the next. Names pass through LowerCaseNamingPolicy, reading is lenient about case and trailing
 * commas, and enums go through the listed string converter.
 */
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;

namespace UniversalMigrator.Storage;

internal class FrameHashJsonSerializer() : StaticJsonSerializer<FrameHashJsonSerializer>()
{
    protected override JsonSerializerOptions GetOptions()
    {
        // A new options object is built on each call.
        return new()
        {
            AllowTrailingCommas = true,
            PropertyNameCaseInsensitive = true,
            WriteIndented = true,
            PropertyNamingPolicy = new LowerCaseNamingPolicy(),
            Converters =
            {
                System.Text.Json.Converters.StringEnumConverter(),
            },
            TypeInfoResolver = new DefaultJsonTypeInfoResolver
            {
                Modifiers =
                {
                    SortPropertiesAlphabetically,
                }
            }
        };
    }

    /// <summary>
    /// Runs as a contract modifier on each type the resolver describes. It puts that type's
    /// properties in ordinal order of their JSON names.
    /// </summary>
    private static void SortPropertiesAlphabetically(JsonTypeInfo typeInfo)
    {
        // Only object contracts carry a property list to reorder, so every other kind is left as
        // it is.
        if (typeInfo.Kind != JsonTypeInfoKind.Object) return;
        // Ordinal order sorts by code point, so the names "b", "a" and "C" come out as "C", "a",
        // "b". The result is copied into a list first, because OrderBy is lazy over the same
        // collection that the next line empties.
        var properties = typeInfo.Properties.OrderBy(p => p.Name, StringComparer.Ordinal).ToList();
        typeInfo.Properties.Clear();
        foreach (var property in properties)
        {
            typeInfo.Properties.Add(property);
        }
    }
}
