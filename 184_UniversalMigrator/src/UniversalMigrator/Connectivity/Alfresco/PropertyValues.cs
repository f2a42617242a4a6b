using System;
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Alfresco;

/// <summary>
/// The property values class - holds the property values data.
/// </summary>
public static class PropertyValues
{
    /// <summary>
    /// Gets the string value.
    /// </summary>
    /// <param name="Input">
    /// The input.
    /// </param>
    /// <param name="PropertyName">
    /// Name of the property.
    /// </param>
    /// <returns>
    /// The string value.
    /// </returns>
    public static string? GetStringValue(ImmutableDictionary<string, JsonElement>? Input, string PropertyName)
        => GetStringValue(Input?.TryGetValue(PropertyName));

    /// <summary>
    /// Gets the property value.
    /// </summary>
    /// <param name="RawValue">
    /// The raw value.
    /// </param>
    /// <param name="PropertyType">
    /// Type of the property.
    /// </param>
    /// <returns>
    /// The property value.
    /// </returns>
    public static object? GetPropertyValue(JsonElement? RawValue, string PropertyType)
    {
        // Comparison runs on the converted text, so an unknown type falls through every branch to
        // the final raw-text case.
        var type = PropertyType.AsText();
        object? result;
        if (type.Equals(PropertyDataTypes.Bool))
        {
            result = GetBoolValue(RawValue);
        }
        else if (type.Equals(PropertyDataTypes.Content))
        {
            result = GetContentValue(RawValue);
        }
        else if (type.Equals(PropertyDataTypes.Category))
        {
            result = GetStringArrayValue(RawValue);
        }
        else if (type.Equals(PropertyDataTypes.Date))
        {
            // Date and date-time share one parser, so both come back as an offset value.
            result = GetDateTimeValue(RawValue);
        }
        else if (type.Equals(PropertyDataTypes.DateTime))
        {
            result = GetDateTimeValue(RawValue);
        }
        else if (type.Equals(PropertyDataTypes.Double))
        {
            // Float widens to double, so one numeric type covers both declared types.
            result = GetDoubleValue(RawValue);
        }
        else if (type.Equals(PropertyDataTypes.Float))
        {
            result = GetDoubleValue(RawValue);
        }
        else if (type.Equals(PropertyDataTypes.Int))
        {
            // Int is read as a long as well, so large values are kept whole.
            result = GetLongValue(RawValue);
        }
        else if (type.Equals(PropertyDataTypes.Long))
        {
            result = GetLongValue(RawValue);
        }
        else if (type.Equals(PropertyDataTypes.NodeRef))
        {
            result = GetNodeRefValue(RawValue);
        }
        else if (type.Equals(PropertyDataTypes.Text))
        {
            result = GetStringValue(RawValue);
        }
        else if (type.Equals(PropertyDataTypes.TextMl))
        {
            result = GetStringValue(RawValue);
        }
        else
        {
            // An unrecognised type keeps the raw JSON as text instead of failing, so a null
            // element yields an empty string.
            result = $"{RawValue}";
        }
        return result;
    }

    /// <summary>
    /// Gets the node reference value.
    /// </summary>
    /// <param name="Input">
    /// The input.
    /// </param>
    /// <returns>
    /// The node reference value.
    /// </returns>
    public static NodeRefValueJson? GetNodeRefValue(JsonElement? Input)
    {
        // A missing, null or blank text value yields no reference rather than one with an empty
        // id.
        NodeRefValueJson? result = null;
        var value = GetStringValue(Input);
        if (value != null && value.IsNotBlank())
        {
            result = new NodeRefValueJson
            {
                Id = value
            };
        }
        return result;
    }

    /// <summary>
    /// Gets the string value.
    /// </summary>
    /// <param name="Input">
    /// The input.
    /// </param>
    /// <returns>
    /// The string value.
    /// </returns>
    public static string? GetStringValue(JsonElement? Input)
        => Input.TryGetString();

    /// <summary>
    /// Returns null when the element is absent or is not a JSON boolean.
    /// </summary>
    public static bool? GetBoolValue(JsonElement? Input)
        => Input.TryGetBool();

    public static DateTimeOffset? GetDateTimeValue(JsonElement? Input)
    {
        // Dates arrive as text, and unparseable or missing text gives null instead of an
        // exception.
        DateTimeOffset? result = default;
        var value = GetStringValue(Input);
        // Parsing uses the current culture, so ambiguous day and month orders depend on the host
        // settings.
        if (value != null && DateTimeOffset.TryParse(value, out var temp))
        {
            result = temp;
        }
        return result;
    }

    /// <summary>
    /// Returns null when the element is absent or not numeric.
    /// </summary>
    public static double? GetDoubleValue(JsonElement? Input)
        => Input.TryGetDouble();

    /// <summary>
    /// Gets the long value.
    /// </summary>
    /// <param name="Input">
    /// The input.
    /// </param>
    /// <returns>
    /// The long value.
    /// </returns>
    public static long? GetLongValue(JsonElement? Input)
        => Input.TryGetInt64();

    /// <summary>
    /// Gets the content value.
    /// </summary>
    /// <param name="Input">
    /// The input.
    /// </param>
    /// <returns>
    /// The content value.
    /// </returns>
    public static ContentPropertyValueJson? GetContentValue(JsonElement? Input)
        => ConfiguredJsonSerializers.Default.Deserialize<ContentPropertyValueJson>(Input);

    /// <summary>
    /// Gets the string array value.
    /// </summary>
    /// <param name="Input">
    /// The input.
    /// </param>
    /// <returns>
    /// The string array value.
    /// </returns>
    public static ImmutableArray<string>? GetStringArrayValue(JsonElement? Input)
        => ConfiguredJsonSerializers.Default.Deserialize<ImmutableArray<string>?>(Input);
}
