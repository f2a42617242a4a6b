namespace System.Text.Json.Serialization;

/// <summary>
/// Reads and writes <see cref="Optional{T}"/> as its value: any JSON value, null included, reads
/// as present, and a property that the JSON lacks keeps the absent value it was given. An absent
/// value is left out where defaults are not written (<see cref="JsonIgnoreCondition.WhenWritingDefault"/>
/// on the property or the options), since absent is <c>default</c>; elsewhere it is written as null.
/// </summary>
public sealed class OptionalJsonConverter : JsonConverterFactory
{
	public override bool CanConvert(Type typeToConvert) => typeToConvert.IsGenericType && typeToConvert.GetGenericTypeDefinition() == typeof(Optional<>);

	public override JsonConverter CreateConverter(Type typeToConvert, JsonSerializerOptions options) =>
		(JsonConverter)Activator.CreateInstance(typeof(Converter<>).MakeGenericType(typeToConvert.GetGenericArguments()))!;

	private sealed class Converter<T> : JsonConverter<Optional<T>>
	{
		// A JSON null is a present null, so the converter reads it itself.
		public override bool HandleNull => true;

		public override Optional<T> Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options) =>
			new(JsonSerializer.Deserialize<T>(ref reader, options)!);

		public override void Write(Utf8JsonWriter writer, Optional<T> value, JsonSerializerOptions options)
		{
			if (value.IsPresent)
			{
				JsonSerializer.Serialize(writer, value.Value, options);
			}
			else
			{
				writer.WriteNullValue();
			}
		}
	}
}
