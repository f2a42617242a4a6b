namespace System.Text.Json.Serialization;

/// <summary>
/// Reads an <see cref="ImmutableArray{T}"/> that the JSON gives either as a list or, when it holds
/// one item, as that item alone: [{...}, {...}] and {...} both read, the second as a list of one.
/// Writes a list.
/// </summary>
public sealed class ItemToListJsonConverter : JsonConverterFactory
{
	public override bool CanConvert(Type typeToConvert) => typeToConvert.IsGenericType && typeToConvert.GetGenericTypeDefinition() == typeof(ImmutableArray<>);

	public override JsonConverter CreateConverter(Type typeToConvert, JsonSerializerOptions options) =>
		(JsonConverter)Activator.CreateInstance(typeof(Converter<>).MakeGenericType(typeToConvert.GetGenericArguments()))!;

	private sealed class Converter<T> : JsonConverter<ImmutableArray<T>>
	{
		public override ImmutableArray<T> Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options) => reader.TokenType == JsonTokenType.StartArray
			? JsonSerializer.Deserialize<ImmutableArray<T>>(ref reader, options)
			: [JsonSerializer.Deserialize<T>(ref reader, options)!];

		public override void Write(Utf8JsonWriter writer, ImmutableArray<T> value, JsonSerializerOptions options) => JsonSerializer.Serialize(writer, value, options);
	}
}
