namespace System.Text.Json;

public static class ConfiguredJsonSerializerExtensions_DeserializeDocument
{
	/// <summary>
	/// Reads the JSON document as T; a missing document or the JSON literal null gives default.
	/// </summary>
	public static T? Deserialize<T>(this ConfiguredJsonSerializer This, JsonDocument? Json) => Json is null ? default : Json.Deserialize<T>(This.Options);

	/// <summary>
	/// Reads the JSON document as a value of the type; the JSON literal null gives null.
	/// </summary>
	public static object? Deserialize(this ConfiguredJsonSerializer This, JsonDocument Json, Type Type) => Json.Deserialize(Type, This.Options);
}
