namespace System.Text.Json.Serialization;

/// <summary>
/// A value that arrives as JSON text inside a string: the text is read a second time into the
/// member's type, with the options of TSerializer. A value that is not a string is read directly,
/// with the same options; writing puts the value's JSON text into a string.
/// </summary>
public sealed class EmbeddedJsonConverter<TSerializer> : JsonConverterFactory
	where TSerializer : StaticJsonSerializer<TSerializer>, new()
{
	public override bool CanConvert(Type TypeToConvert) => true;

	public override JsonConverter CreateConverter(Type TypeToConvert, JsonSerializerOptions Options)
		=> (JsonConverter)Activator.CreateInstance(typeof(Converter<>).MakeGenericType(typeof(TSerializer), TypeToConvert))!;

	private sealed class Converter<T> : JsonConverter<T>
	{
		private static JsonSerializerOptions SerializerOptions => StaticJsonSerializer<TSerializer>.Instance.Options;

		public override T? Read(ref Utf8JsonReader Reader, Type TypeToConvert, JsonSerializerOptions Options)
		{
			if (Reader.TokenType == JsonTokenType.String)
			{
				var Text = Reader.GetString();
				return string.IsNullOrWhiteSpace(Text) ? default : JsonSerializer.Deserialize<T>(Text, SerializerOptions);
			}

			return JsonSerializer.Deserialize<T>(ref Reader, SerializerOptions);
		}

		public override void Write(Utf8JsonWriter Writer, T Value, JsonSerializerOptions Options)
			=> Writer.WriteStringValue(JsonSerializer.Serialize(Value, SerializerOptions));
	}
}
