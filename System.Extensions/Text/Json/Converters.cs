using System.Text.Json.Serialization;

namespace System.Text.Json;

/// <summary>
/// Converters added to serializer options, e.g. Converters = { Converters.StringEnumConverter() }.
/// </summary>
public static class Converters
{
	/// <summary>
	/// Writes and reads enums as their names, converted by NamingPolicy when one is given; numbers
	/// are still read. A name that the enum does not know is read as the enum's default value (its
	/// first member, such as Unknown), so that a reader that falls back on that value gets it
	/// rather than a failed read.
	/// </summary>
	public static JsonConverterFactory StringEnumConverter(JsonNamingPolicy? NamingPolicy = null) => new StringEnumConverterFactory(new(NamingPolicy));

	private sealed class StringEnumConverterFactory(JsonStringEnumConverter Names) : JsonConverterFactory
	{
		public override bool CanConvert(Type typeToConvert) => Names.CanConvert(typeToConvert);

		public override JsonConverter? CreateConverter(Type typeToConvert, JsonSerializerOptions options)
			=> (JsonConverter?)Activator.CreateInstance(typeof(EnumNameConverter<>).MakeGenericType(typeToConvert), Names.CreateConverter(typeToConvert, options));
	}

	/// <summary>
	/// The string enum converter's reading and writing, with an unknown name read as default.
	/// </summary>
	private sealed class EnumNameConverter<T>(JsonConverter<T> Names) : JsonConverter<T> where T : struct, Enum
	{
		public override T Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
		{
			try
			{
				return Names.Read(ref reader, typeToConvert, options);
			}
			catch (JsonException) when (reader.TokenType == JsonTokenType.String)
			{
				return default;
			}
		}

		public override void Write(Utf8JsonWriter writer, T value, JsonSerializerOptions options) => Names.Write(writer, value, options);

		public override T ReadAsPropertyName(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options) => Names.ReadAsPropertyName(ref reader, typeToConvert, options);

		public override void WriteAsPropertyName(Utf8JsonWriter writer, T value, JsonSerializerOptions options) => Names.WriteAsPropertyName(writer, value, options);
	}
}
