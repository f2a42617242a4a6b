/*
 * Two EF Core value converters store a TimeSpan as a double, one in total hours and one in total
 * seconds; each exposes a ValueConverterInfo whose factory forwards the mapping hints.
 */
using Framework.Storage;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using System;

namespace UniversalMigrator.Storage
{
	public class TimeSpanToHoursConverter : ValueConverter<TimeSpan, double>
	{
		public static ValueConverterInfo DefaultInfo { get; } = new ValueConverterInfo (
			modelClrType: typeof(TimeSpan),
			providerClrType: typeof(double),
			factory: i => new TimeSpanToHoursConverter(i.MappingHints));

		/// <summary>
		/// Example: 90 minutes is stored as 1.5 and read back through FromHours as 1.5 hours.
		/// </summary>
		public TimeSpanToHoursConverter(ConverterMappingHints MappingHints = null)
			: base (
				x => x.TotalHours,
				x => TimeSpan.FromHours(x),
				MappingHints)
		{
			return;
		}
	}

	public class TimeSpanToSecondsConverter : ValueConverter<TimeSpan, double>
	{
		public static ValueConverterInfo DefaultInfo { get; } = new ValueConverterInfo (
			modelClrType: typeof(TimeSpan),
			providerClrType: typeof(double),
			factory: i => new TimeSpanToSecondsConverter(i.MappingHints));

		/// <summary>
		/// Example: 90 minutes is stored as 5400 and read back through FromSeconds.
		/// </summary>
		public TimeSpanToSecondsConverter(ConverterMappingHints MappingHints = null)
			: base (
				x => x.TotalSeconds,
				x => TimeSpan.FromSeconds(x),
				MappingHints)
		{
			return;
		}
	}
}
