namespace System.Text.Json;

public static class ConfiguredJsonSerializerExtensions_DeserializeElement
{
	/// <summary>
	/// Reads the JSON element as T; a missing element or the JSON literal null gives default.
	/// </summary>
	public static T? Deserialize<T>(this ConfiguredJsonSerializer This, JsonElement? Json) => Json is { } Element ? Element.Deserialize<T>(This.Options) : default;
}
