/*
 * Defines the JSON converters and records used to read and write dates, email addresses, expense
 * line details, attachment links and custom field values. A date can arrive as a plain string or
 * as an object with a "date" property. DateJsonToDateTimeOffsetConverter accepts both shapes and
 * always writes the object shape. It hands the object to DateJson, whose property uses
 * CustomDateToDateTimeOffsetConverter to turn a date with a Z or ±hh:mm suffix into a
 * DateTimeOffset. StringToJsonTypeConverter swaps node names for CLR types through the
 * DataResponseSchema maps and keeps the raw string when no mapping exists.
 */
using System.Text.Json.Serialization;
using System.Text.Json;
using System.Text.RegularExpressions;
#pragma warning disable CA1812
#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member


namespace UniversalMigrator.Connectivity.Quickbooks;

public partial class CustomDateToDateTimeOffsetConverter : JsonConverter<DateTimeOffset?>
{
    // Regex to parse the date and offset time (with groups) separately using named groups
    [GeneratedRegex(@"((?<Year>\d+)-(?<Month>\d+)-(?<Day>\d+))(((?<Z>Z)|((?<Offset>[+-])(?<Hour>\d+):(?<Minute>\d+))))", RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace | RegexOptions.ExplicitCapture)]
    private static partial Regex MatcherRegex { get; }

    /// <summary>
    /// Only string tokens are parsed, and any other token yields null. The pattern is unanchored
    /// and needs a suffix after the date, so "2024-03-05" alone does not match and gives null. The
    /// time of day is always midnight.
    /// </summary>
    public override DateTimeOffset? Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        DateTimeOffset? x = null;
        if (reader.TokenType == JsonTokenType.String)
        {
            var s = reader.GetString();
            if (s != null && s.IsNotBlank())
            {
                Match? match = s.Parse().AsRegexMatches(MatcherRegex).TryGetValue()?.FirstOrDefault();
                if (match != null)
                {
                    int year = match.Groups["Year"].Value.Parse().AsInt().GetValue();
                    int month = match.Groups["Month"].Value.Parse().AsInt().GetValue();
                    int day = match.Groups["Day"].Value.Parse().AsInt().GetValue();
                    string offSetSign = match.Groups["Offset"].Value;
                    // The Z form leaves Hour and Minute empty, so these fall back to 0 and give a
                    // zero offset.
                    int offSetHour = match.Groups["Hour"].Value.Parse().AsInt().TryGetValue() ?? 0;
                    int offSetMinute = match.Groups["Minute"].Value.Parse().AsInt().TryGetValue() ?? 0;

                    // DateOnly throws for out-of-range parts such as month 13, and the TimeSpan
                    // constructor throws for parts outside its own limits.
                    DateOnly date = new DateOnly(year, month, day);
                    TimeSpan offset = new TimeSpan(offSetHour, offSetMinute, 0);
                    // The hour and minute groups hold no sign, so the offset is built positive and
                    // then negated. For example, "2024-03-05-08:30" becomes midnight on 2024-03-05
                    // at -08:30.
                    if (offSetSign == "-")
                    {
                        offset = offset.Negate();
                    }
                    x = new DateTimeOffset(date, new TimeOnly(0, 0), offset);
                }
            }
        }
        return x;
    }

    /// <summary>
    /// Writes the same shape that Read accepts, dropping any time of day. A value at 14:00 on
    /// 2024-03-05 with a +02:00 offset is written as "2024-03-05+02:00".
    /// </summary>
    public override void Write(Utf8JsonWriter writer, DateTimeOffset? value, JsonSerializerOptions options)
    {
        if (value.HasValue)
        {
            DateTimeOffset v = value.GetValueOrDefault();
            var formattedString = $"{v:yyyy-MM-dd}";
            if (v.Offset == TimeSpan.Zero)
            {
                formattedString += "Z";
            }
            else if (v.Offset > TimeSpan.Zero)
            {
                formattedString += $"+{v.Offset:hh\\:mm}";
            }
            else
            {
                // A TimeSpan format string never prints a sign, so the minus is added here. For
                // example, an offset of -05:00 is written as "-05:00".
                formattedString += $"-{v.Offset:hh\\:mm}";
            }
            writer.WriteStringValue(formattedString);
        }
        else
        {
            writer.WriteNullValue();
        }
    }
}

/// <summary>
/// Tokens other than a string or an object, including a JSON null, read as null. Write always wraps
/// the value in a DateJson object, so a plain string read in is written back as an object.
/// </summary>
public class DateJsonToDateTimeOffsetConverter : JsonConverter<DateTimeOffset?>
{
    public override DateTimeOffset? Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        DateTimeOffset? x = null;
        if (reader.TokenType == JsonTokenType.String)
        {
            // A plain string goes through the default DateTimeOffset parsing with these options,
            // not through the custom date converter.
            x = JsonSerializer.Deserialize<DateTimeOffset>(ref reader, options);
        }
        else if (reader.TokenType == JsonTokenType.StartObject)
        {
            DateJson? json = JsonSerializer.Deserialize<DateJson>(ref reader, options);
            // The object form gets its date from the "date" property, which the custom converter
            // parses.
            x = json?.Value;
        }
        return x;
    }

    public override void Write(Utf8JsonWriter writer, DateTimeOffset? value, JsonSerializerOptions options)
    {
        if (value.HasValue)
        {
            DateTimeOffset v = value.GetValueOrDefault();
            DateJson json = new DateJson() { Value = v };
            JsonSerializer.Serialize(writer, json, options);
        }
        else
        {
            writer.WriteNullValue();
        }
    }
}

public record DateJson : JsonRecord
{
    [JsonPropertyName("date")]
    [JsonConverter(typeof(CustomDateToDateTimeOffsetConverter))]
    public DateTimeOffset? Value { get; init; }
}

public record EmailAddressJson : JsonRecord
{
    [JsonPropertyName("Address")]
    public string? Value { get; init; }

    /// <summary>
    /// Adds the address to the debugger display text built by the base record.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Value);
}

public record AccountBasedExpenseLineDetailJson : JsonRecord
{
    [JsonPropertyName("AccountRef")]
    public RefJson? AccountId { get; init; }

    [JsonPropertyName("ClassRef")]
    public RefJson? ClassId { get; init; }
    
    [JsonPropertyName("CustomerRef")]
    public RefJson? CustomerId { get; init; }
    
    [JsonPropertyName("TaxCodeRef")]
    public RefJson? TaxCodeId { get; init; }

    [JsonPropertyName("BillableStatus")]
    public BillableStatus Billable { get; init; }
    
    [JsonPropertyName("TaxAmount")]
    public decimal Tax { get; init; }
}

public record AttachmentRefJson : JsonRecord
{
    [JsonPropertyName("IncludeOnSend")]
    public bool IncludeOnSend { get; init; }
    
    [JsonPropertyName("EntityRef")]
    public PolyRefJson? RelatedTo { get; init; }
}

/// <summary>
/// Converts between a string node name and a CLR Type, so the object it holds is either a Type or a
/// string.
/// </summary>
public class StringToJsonTypeConverter : JsonConverter<object>
{
    public override object? Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        object? x = null;
        if (reader.TokenType == JsonTokenType.String)
        {
            var v = reader.GetString();
            if (v != null)
            {
                // A name found in NodeToType becomes its Type, and an unknown name is kept as the
                // original string.
                if (DataResponseSchema.NodeToType.TryGetValue(v) is { } t)
                {
                    x = t;
                }
                else
                {
                    x = v;
                }
            }
        }
        return x;
    }

    public override void Write(Utf8JsonWriter writer, object? value, JsonSerializerOptions options)
    {
        if (value is string s)
        {
            writer.WriteStringValue(s);
            return;
        }
        else if (value is Type t && DataResponseSchema.TypeToNode.TryGetValue(t) is { } n)
        {
            writer.WriteStringValue(n);
            return;
        }
        else if (value is null)
        {
            writer.WriteNullValue();
            return;
        }
        throw new InvalidOperationException($"Cannot convert {value}");
    }
}

public record CustomFieldValueJson : JsonRecord
{
    [JsonPropertyName("DefinitionId")]
    public string? CustomFieldDefinitionId { get; init; }
    
    [JsonPropertyName("Name")]
    public string? CustomFieldDefinitionName { get; init; }
    
    [JsonPropertyName("Type")]
    public CustomFieldDefinitionType Type { get; init; }
    
    [JsonPropertyName("StringValue")]
    public string? Value { get; init; }

    /// <summary>
    /// Shows the field type, then the definition name paired with its string value.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Type.Add(Type).Data.AddNameValue(CustomFieldDefinitionName, Value);
}
