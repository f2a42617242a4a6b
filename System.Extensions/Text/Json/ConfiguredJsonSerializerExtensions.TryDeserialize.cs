namespace System.Text.Json;

public static class ConfiguredJsonSerializerExtensions_TryDeserialize
{
	/// <summary>
	/// Reads the JSON text as T, or gives default when the text is null or is not JSON that fits T.
	/// </summary>
	public static T? TryDeserialize<T>(this ConfiguredJsonSerializer This, string? Json)
	{
		try
		{
			return Json is null ? default : JsonSerializer.Deserialize<T>(Json, This.Options);
		}
		catch (JsonException)
		{
			return default;
		}
	}

	/// <summary>
	/// Reads the JSON element as T, or gives default when it does not fit T.
	/// </summary>
	public static T? TryDeserialize<T>(this ConfiguredJsonSerializer This, JsonElement Json)
	{
		try
		{
			return Json.Deserialize<T>(This.Options);
		}
		catch (JsonException)
		{
			return default;
		}
	}
}
