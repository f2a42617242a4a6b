using System.Globalization;

namespace System.Text.Json.Serialization;

/// <summary>
/// Reads a long sent as a number or as its text, e.g. 12 or "12". Writes a number.
/// </summary>
public sealed class LongParseJsonConverter : JsonConverter<long>
{
	public override long Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
		=> reader.TokenType == JsonTokenType.String
			? long.Parse(reader.GetString()!, NumberStyles.Integer, CultureInfo.InvariantCulture)
			: reader.GetInt64();

	public override void Write(Utf8JsonWriter writer, long value, JsonSerializerOptions options) => writer.WriteNumberValue(value);
}
