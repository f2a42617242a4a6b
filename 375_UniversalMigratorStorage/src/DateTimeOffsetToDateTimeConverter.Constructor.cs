using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace UniversalMigrator.Storage;

public partial class DateTimeOffsetToDateTimeConverter
{
	/// <summary>
	/// Stores the moment as its UTC date and time and reads it back with a zero offset; the
	/// original offset is not kept.
	/// </summary>
	public DateTimeOffsetToDateTimeConverter(ConverterMappingHints? MappingHints = null)
		: base(x => x.UtcDateTime, x => new DateTimeOffset(DateTime.SpecifyKind(x, DateTimeKind.Utc)), MappingHints)
	{
	}
}
