using System.Globalization;

namespace System.Text.Json.Serialization;

/// <summary>
/// Reads and writes a date as an epoch number: milliseconds since 1970-01-01 UTC, e.g.
/// 1714557600000; the number may also come as text, e.g. "1714557600000".
/// </summary>
public sealed class DateTimeOffsetEpochJsonConverter : JsonConverter<DateTimeOffset>
{
	public override DateTimeOffset Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
		=> DateTimeOffset.FromUnixTimeMilliseconds(reader.TokenType == JsonTokenType.String ? long.Parse(reader.GetString()!, CultureInfo.InvariantCulture) : reader.GetInt64());

	public override void Write(Utf8JsonWriter writer, DateTimeOffset value, JsonSerializerOptions options) => writer.WriteNumberValue(Write(value));

	/// <summary>
	/// The epoch number of the date, as written into a request body.
	/// </summary>
	public static long Write(DateTimeOffset Value) => Value.ToUnixTimeMilliseconds();
}
