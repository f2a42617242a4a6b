using System.Globalization;
using System.Text.Json.Serialization;

namespace System.Text.Json;

/// <summary>
/// Reads a date given as text, e.g. "2024-05-01T10:00:00-05:00" or "05/01/2024": a blank text, one
/// that does not parse and JSON null all read as null, so a bad date does not fail the whole record.
/// Writes the ISO 8601 text, or null.
/// </summary>
public sealed class NullableDateTimeOffsetParseJsonConverter : JsonConverter<DateTimeOffset?>
{
	public static NullableDateTimeOffsetParseJsonConverter Instance { get; } = new();

	public override DateTimeOffset? Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options) => reader.TokenType switch
	{
		JsonTokenType.Null => null,
		JsonTokenType.String => DateTimeOffset.TryParse(reader.GetString(), CultureInfo.InvariantCulture, DateTimeStyles.None, out var Value) ? Value : null,
		_ => throw new JsonException($"A date is expected as text, not {reader.TokenType}."),
	};

	public override void Write(Utf8JsonWriter writer, DateTimeOffset? value, JsonSerializerOptions options)
	{
		if (value is { } Value)
		{
			writer.WriteStringValue(Value);
		}
		else
		{
			writer.WriteNullValue();
		}
	}
}
