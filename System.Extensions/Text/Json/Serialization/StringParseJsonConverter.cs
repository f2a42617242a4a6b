namespace System.Text.Json.Serialization;

/// <summary>
/// Reads a JSON value of any kind into a string: a string as its text, a number, true or false as
/// written (e.g. 12.50, true), an object or array as its JSON text. Writes a JSON string.
/// </summary>
public sealed class StringParseJsonConverter : JsonConverter<string>
{
	public override string? Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
	{
		if (reader.TokenType == JsonTokenType.String)
		{
			return reader.GetString();
		}

		using var Document = JsonDocument.ParseValue(ref reader);
		return Document.RootElement.GetRawText();
	}

	public override void Write(Utf8JsonWriter writer, string value, JsonSerializerOptions options) => writer.WriteStringValue(value);
}
