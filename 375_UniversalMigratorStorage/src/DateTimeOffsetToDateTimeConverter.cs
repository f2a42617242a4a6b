/*
 * Exposes a ValueConverterInfo so EF Core can create a DateTimeOffset-to-DateTime converter on
 * demand, forwarding the given mapping hints.
 */
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace UniversalMigrator.Storage;

public partial class DateTimeOffsetToDateTimeConverter : ValueConverter<DateTimeOffset, DateTime>
{
	public static ValueConverterInfo DefaultInfo { get; } = new ValueConverterInfo(
		typeof(DateTimeOffset), typeof(DateTime), i => new DateTimeOffsetToDateTimeConverter(i.MappingHints));
}
