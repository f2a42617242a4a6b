namespace System.Text.Json;

/// <summary>
/// Reading and writing through a JSON reader or writer, as converters do, with the serializer's
/// options.
/// </summary>
public static class ConfiguredJsonSerializerExtensions_Utf8
{
	/// <summary>
	/// Reads the value at the reader's position as T; the JSON literal null gives default.
	/// </summary>
	public static T? Deserialize<T>(this ConfiguredJsonSerializer This, ref Utf8JsonReader Reader) => JsonSerializer.Deserialize<T>(ref Reader, This.Options);

	/// <summary>
	/// Writes the value as JSON to the writer.
	/// </summary>
	public static void Serialize<T>(this ConfiguredJsonSerializer This, Utf8JsonWriter Writer, T Value) => JsonSerializer.Serialize(Writer, Value, This.Options);
}
