using System.Globalization;

namespace UniversalMigrator.Connectivity.Dordelio;

/// <summary>
/// Reads and writes dates as the service gives and takes them: written as
/// <see cref="__CustomExtensions.ToDordelioDate(DateTime)"/> writes them (UTC to the second, with no
/// zone designator); read from that form, or from one with a zone designator, a text without one
/// being taken as UTC.
/// </summary>
public sealed class DordelioDateTimeOffsetConverter : JsonConverter<DateTimeOffset>
{
	public override DateTimeOffset Read(ref Utf8JsonReader Reader, Type TypeToConvert, JsonSerializerOptions Options) =>
		DateTimeOffset.Parse(Reader.GetString()!, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal);

	public override void Write(Utf8JsonWriter Writer, DateTimeOffset Value, JsonSerializerOptions Options) =>
		Writer.WriteStringValue(Value.UtcDateTime.ToDordelioDate());
}
