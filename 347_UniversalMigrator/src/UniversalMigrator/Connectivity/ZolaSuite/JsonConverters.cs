using System.Globalization;

namespace UniversalMigrator.Connectivity.ZolaSuite;

/// <summary>
/// The part's serializers: the shared defaults, and the converters its records name.
/// </summary>
public static class ConfiguredJsonSerializers
{
	public static ConfiguredJsonSerializer Default => System.Text.Json.ConfiguredJsonSerializers.Default;

	/// <summary>
	/// Enums as numbers, which is System.Text.Json's own default.
	/// </summary>
	public static ConfiguredJsonSerializer NumericEnums => System.Text.Json.ConfiguredJsonSerializers.Default;

	public static ConfiguredJsonSerializer NamedEnums => System.Text.Json.ConfiguredJsonSerializers.NamedEnums;

	/// <summary>
	/// Reads and writes an enum as its number; a number given as text is read too.
	/// </summary>
	public sealed class EnumToNumberConverter<T> : JsonConverter<T> where T : struct, Enum
	{
		public override T Read(ref Utf8JsonReader Reader, Type TypeToConvert, JsonSerializerOptions Options)
		{
			long Value = Reader.TokenType == JsonTokenType.String
				? long.Parse(Reader.GetString()!, CultureInfo.InvariantCulture)
				: Reader.GetInt64();
			return (T)Enum.ToObject(typeof(T), Value);
		}

		public override void Write(Utf8JsonWriter Writer, T Value, JsonSerializerOptions Options) => Writer.WriteNumberValue(Convert.ToInt64(Value, CultureInfo.InvariantCulture));
	}
}

/// <summary>
/// Dates sent as Unix epoch numbers in milliseconds (the form the service's JavaScript pages use).
/// </summary>
public sealed class DateTimeOffsetEpochJsonConverter : JsonConverter<DateTimeOffset>
{
	public override DateTimeOffset Read(ref Utf8JsonReader Reader, Type TypeToConvert, JsonSerializerOptions Options)
		=> DateTimeOffset.FromUnixTimeMilliseconds(Reader.TokenType == JsonTokenType.String ? long.Parse(Reader.GetString()!, CultureInfo.InvariantCulture) : Reader.GetInt64());

	public override void Write(Utf8JsonWriter Writer, DateTimeOffset Value, JsonSerializerOptions Options) => Writer.WriteNumberValue(Value.ToUnixTimeMilliseconds());
}

/// <summary>
/// As DateTimeOffsetEpochJsonConverter; null stays null.
/// </summary>
public sealed class NullableDateTimeOffsetEpochJsonConverter : JsonConverter<DateTimeOffset?>
{
	public override bool HandleNull => true;

	public override DateTimeOffset? Read(ref Utf8JsonReader Reader, Type TypeToConvert, JsonSerializerOptions Options)
		=> Reader.TokenType == JsonTokenType.Null ? null : new DateTimeOffsetEpochJsonConverter().Read(ref Reader, typeof(DateTimeOffset), Options);

	public override void Write(Utf8JsonWriter Writer, DateTimeOffset? Value, JsonSerializerOptions Options)
	{
		if (Value is { } Date)
		{
			Writer.WriteNumberValue(Date.ToUnixTimeMilliseconds());
		}
		else
		{
			Writer.WriteNullValue();
		}
	}
}

/// <summary>
/// A value that arrives as JSON text inside a string: the text is parsed a second time into the
/// member's type. A value that is not a string is read directly.
/// </summary>
public sealed class EmbeddedJsonConverter : JsonConverterFactory
{
	public override bool CanConvert(Type TypeToConvert) => true;

	public override JsonConverter CreateConverter(Type TypeToConvert, JsonSerializerOptions Options)
		=> (JsonConverter)Activator.CreateInstance(typeof(EmbeddedJsonConverter<>).MakeGenericType(TypeToConvert))!;
}

internal sealed class EmbeddedJsonConverter<T> : JsonConverter<T>
{
	public override T? Read(ref Utf8JsonReader Reader, Type TypeToConvert, JsonSerializerOptions Options)
	{
		if (Reader.TokenType == JsonTokenType.String)
		{
			string? Text = Reader.GetString();
			return string.IsNullOrWhiteSpace(Text) ? default : JsonSerializer.Deserialize<T>(Text, Options);
		}

		return JsonSerializer.Deserialize<T>(ref Reader, Options);
	}

	public override void Write(Utf8JsonWriter Writer, T Value, JsonSerializerOptions Options) => Writer.WriteStringValue(JsonSerializer.Serialize(Value, Options));
}
