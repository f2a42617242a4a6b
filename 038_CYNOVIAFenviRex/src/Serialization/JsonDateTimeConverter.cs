using System.Globalization;

namespace CYNOVIA.FenviRex.Serialization;

/// <summary>
/// Reads a date the service sends as text, with or without a time ("2024-03-01",
/// "2024-03-01 09:30:00", "2024-03-01T09:30:00Z"); a blank text reads as null. Writes the ISO form.
/// </summary>
public sealed class JsonDateTimeConverter : JsonConverter<DateTime?>
{
	public override DateTime? Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
	{
		var Value = reader.GetString();
		return Value.IsBlank() ? null : DateTime.Parse(Value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
	}

	public override void Write(Utf8JsonWriter writer, DateTime? value, JsonSerializerOptions options)
	{
		if (value is { } Value)
		{
			writer.WriteStringValue(Value);
		}
		else
		{
			writer.WriteNullValue();
		}
	}
}
