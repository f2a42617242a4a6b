using System.Globalization;

namespace System.Text.Json.Serialization;

/// <summary>
/// <see cref="DateTimeOffsetEpochJsonConverter"/> for a date that may be missing: JSON null reads and
/// writes as null.
/// </summary>
public sealed class NullableDateTimeOffsetEpochJsonConverter : JsonConverter<DateTimeOffset?>
{
	public override bool HandleNull => true;

	public override DateTimeOffset? Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
		=> reader.TokenType == JsonTokenType.Null ? null : DateTimeOffset.FromUnixTimeMilliseconds(reader.TokenType == JsonTokenType.String ? long.Parse(reader.GetString()!, CultureInfo.InvariantCulture) : reader.GetInt64());

	public override void Write(Utf8JsonWriter writer, DateTimeOffset? value, JsonSerializerOptions options)
	{
		if (value is { } Value)
			writer.WriteNumberValue(DateTimeOffsetEpochJsonConverter.Write(Value));
		else
			writer.WriteNullValue();
	}
}
