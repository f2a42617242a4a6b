namespace System.Text.Json;

/// <summary>
/// A JSON serializer bound to one set of options, which a derived class supplies once.
/// </summary>
public abstract class ConfiguredJsonSerializer
{
	private readonly Lazy<JsonSerializerOptions> options;

	protected ConfiguredJsonSerializer()
	{
		options = new(GetOptions);
	}

	public JsonSerializerOptions Options => options.Value;

	protected abstract JsonSerializerOptions GetOptions();

	/// <summary>
	/// Writes the value as JSON; a value passed as object is written as its actual type.
	/// </summary>
	public string Serialize<T>(T Value) => JsonSerializer.Serialize(Value, Options);

	/// <summary>
	/// Reads the JSON text as T; the JSON literal null, and a blank text (an answer without a body),
	/// give default.
	/// </summary>
	public T? Deserialize<T>(string Json) => Json.IsBlank() ? default : JsonSerializer.Deserialize<T>(Json, Options);
}
