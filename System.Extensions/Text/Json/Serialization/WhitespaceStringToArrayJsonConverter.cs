namespace System.Text.Json.Serialization;

/// <summary>
/// Reads a list sent as one text with its entries separated by white space, e.g. "a b  c" gives
/// ["a", "b", "c"]; writes the entries joined by single spaces.
/// </summary>
public sealed class WhitespaceStringToArrayJsonConverter : JsonConverter<ImmutableArray<string>>
{
	public override ImmutableArray<string> Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options) =>
		[.. reader.GetString().EmptyIfNull().Split((char[]?)null, StringSplitOptions.RemoveEmptyEntries)];

	public override void Write(Utf8JsonWriter writer, ImmutableArray<string> value, JsonSerializerOptions options) => writer.WriteStringValue(value.JoinSpace());
}
