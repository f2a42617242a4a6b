using System.Text.Json.Nodes;

namespace System.Text.Json;

public static class ConfiguredJsonSerializerExtensions
{
	/// <summary>
	/// Writes the value as a JSON element; a value passed as object is written as its actual type.
	/// </summary>
	public static JsonElement SerializeToElement<T>(this ConfiguredJsonSerializer This, T Value) => JsonSerializer.SerializeToElement(Value, This.Options);

	/// <summary>
	/// Writes the value as a JSON node; null gives null.
	/// </summary>
	public static JsonNode? SerializeToNode<T>(this ConfiguredJsonSerializer This, T Value) => JsonSerializer.SerializeToNode(Value, This.Options);

	/// <summary>
	/// Writes the value as JSON text, as its actual type.
	/// </summary>
	public static string SerializeObject(this ConfiguredJsonSerializer This, object? Value) => JsonSerializer.Serialize(Value, Value?.GetType() ?? typeof(object), This.Options);

	/// <summary>
	/// Reads the JSON text as a value of the type; the JSON literal null gives null.
	/// </summary>
	public static object? Deserialize(this ConfiguredJsonSerializer This, string Json, Type Type) => JsonSerializer.Deserialize(Json, Type, This.Options);
}
