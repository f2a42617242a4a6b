namespace System.Text.Json;

public static class ConfiguredJsonSerializerExtensions_JsonConvert
{
	/// <summary>
	/// The JSON text read back as a T with the serializer's options; null for a blank text.
	/// </summary>
	public static T? JsonConvert<T>(this string? Input, ConfiguredJsonSerializer Serializer)
		=> Input.IsBlank() ? default : JsonSerializer.Deserialize<T>(Input!, Serializer.Options);

	/// <summary>
	/// The value written as JSON text with the serializer's options.
	/// </summary>
	public static string JsonConvert<T>(this T Input, ConfiguredJsonSerializer Serializer)
		=> Serializer.Serialize(Input);
}
