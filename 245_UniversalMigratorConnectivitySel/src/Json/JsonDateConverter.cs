using System.Globalization;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Seltalio.Json;

/// <summary>
/// Reads and writes a date field as its calendar date alone ("yyyy-MM-dd"), the form the service
/// keeps date (not date-time) fields in; the time of day and offset are dropped on writing, and a
/// date read back is midnight UTC.
/// </summary>
public sealed class JsonDateConverter : JsonConverter<DateTimeOffset?>
{
	private const string Format = "yyyy-MM-dd";

	public override DateTimeOffset? Read(ref Utf8JsonReader Reader, Type TypeToConvert, JsonSerializerOptions Options)
	{
		if (Reader.TokenType == JsonTokenType.Null)
			return null;
		var Text = Reader.GetString();
		return Text.IsBlank() ? null : DateTimeOffset.Parse(Text!, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal);
	}

	public override void Write(Utf8JsonWriter Writer, DateTimeOffset? Value, JsonSerializerOptions Options)
	{
		if (Value is { } Date)
			Writer.WriteStringValue(Date.ToString(Format, CultureInfo.InvariantCulture));
		else
			Writer.WriteNullValue();
	}
}
