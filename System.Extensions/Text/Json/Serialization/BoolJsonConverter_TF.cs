namespace System.Text.Json.Serialization;

/// <summary>
/// Reads a flag sent as the text "T" or "F" (either case), or as a JSON true or false; writes "T"
/// or "F".
/// </summary>
public sealed class BoolJsonConverter_TF : JsonConverter<bool>
{
	public override bool Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options) => reader.TokenType switch
	{
		JsonTokenType.True => true,
		JsonTokenType.False => false,
		JsonTokenType.String when reader.GetString() is { } Value && Value.Equals("T", StringComparison.OrdinalIgnoreCase) => true,
		JsonTokenType.String when reader.GetString() is { } Value && Value.Equals("F", StringComparison.OrdinalIgnoreCase) => false,
		_ => throw new JsonException($"A T/F flag was expected, not {reader.TokenType}."),
	};

	public override void Write(Utf8JsonWriter writer, bool value, JsonSerializerOptions options) => writer.WriteStringValue(value ? "T" : "F");
}
