using System.Globalization;

namespace System.Text.Json.Serialization;

/// <summary>
/// Reads a long? sent as a number or as its text, e.g. 12 or "12"; a blank text reads as null.
/// Writes a number.
/// </summary>
public sealed class LongParseJsonConverter_Nullable : JsonConverter<long?>
{
	public override long? Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
	{
		if (reader.TokenType == JsonTokenType.String)
		{
			var Value = reader.GetString();
			return Value.IsBlank() ? null : long.Parse(Value, NumberStyles.Integer, CultureInfo.InvariantCulture);
		}

		return reader.GetInt64();
	}

	public override void Write(Utf8JsonWriter writer, long? value, JsonSerializerOptions options)
	{
		if (value is { } Value)
		{
			writer.WriteNumberValue(Value);
		}
		else
		{
			writer.WriteNullValue();
		}
	}
}
