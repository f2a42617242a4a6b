namespace System.Text.Json.Serialization;

/// <summary>
/// Reads and writes a date as the number of seconds since 1970-01-01 UTC, e.g. 1714557600; on a
/// nullable property JSON null reads as null.
/// </summary>
public sealed class DateTimeOffsetUnixTimeSecondsJsonConverter : JsonConverter<DateTimeOffset>
{
	public override DateTimeOffset Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options) => DateTimeOffset.FromUnixTimeSeconds(reader.GetInt64());

	public override void Write(Utf8JsonWriter writer, DateTimeOffset value, JsonSerializerOptions options) => writer.WriteNumberValue(value.ToUnixTimeSeconds());
}
