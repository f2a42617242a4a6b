using System.Globalization;
using System.Text.Json.Serialization;

namespace System.Text.Json;

/// <summary>
/// Reads a date given as text in any form that DateTimeOffset parses, e.g.
/// "2024-05-01T10:00:00-05:00" or "05/01/2024"; a text that does not parse fails the read. Writes
/// the ISO 8601 text.
/// </summary>
public sealed class DateTimeOffsetParseJsonConverter : JsonConverter<DateTimeOffset>
{
	public static DateTimeOffsetParseJsonConverter Instance { get; } = new();

	public override DateTimeOffset Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
	{
		if (reader.TokenType != JsonTokenType.String)
			throw new JsonException($"A date is expected as text, not {reader.TokenType}.");

		var Text = reader.GetString();

		return DateTimeOffset.TryParse(Text, CultureInfo.InvariantCulture, DateTimeStyles.None, out var Value)
			? Value
			: throw new JsonException($"'{Text}' is not a date.");
	}

	/// <summary>
	/// Parses a date text the same way Read does; false for null or a text that does not parse.
	/// </summary>
	public static bool TryParse(string? Text, out DateTimeOffset Value)
		=> DateTimeOffset.TryParse(Text, CultureInfo.InvariantCulture, DateTimeStyles.None, out Value);

	public override void Write(Utf8JsonWriter writer, DateTimeOffset value, JsonSerializerOptions options)
		=> writer.WriteStringValue(value);
}
