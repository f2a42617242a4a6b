/*
 * Extension members on DataReaderParserContext that read legacy columns by their usual names, and
 * each name can be overridden per call. Ids and sort values are read as longs, while dates and
 * times are rebuilt from separate numeric day and time columns.
 */
namespace UniversalMigrator.Extract.BelroDex.Legacy;

internal static class __DataReaderExtensions
{
	extension(DataReaderParserContext Context)
	{
		public long RecordId(string Column = "RecordId") => Context.TryParseLong(Column);
		public long PartyId(string Column = "PartyId") => Context.TryParseLong(Column);
		public long MatterId(string Column = "MatterId") => Context.TryParseLong(Column);
		public long EmployeeId(string Column = "EmployeeId") => Context.TryParseLong(Column);
		public long CreatedById(string Column = "CreatedById") => Context.TryParseLong(Column);
		public long CreatedBy(string Column = "CreatedBy") => Context.TryParseLong(Column);
		public string Description(string Column = "Description") => Context.TryParseString(Column, true);
		public long Sorter(string Column = "Sorter") => Context.TryParseLong(Column);

		public DateTime CreatedByDateTime(string DateColumn = "CreatedDate", string TimeColumn = "CreatedTime") => Context.CustomDateTime(DateColumn, TimeColumn);
		public DateTime UpdatedByDateTime(string DateColumn = "UpdatedByDate", string TimeColumn = "UpdatedByTime") => Context.CustomDateTime(DateColumn, TimeColumn);
		public DateTime Date(string DateColumn = "Date") => Context.CustomDate(DateColumn);
		public DateTime CustomDateTime(string DateColumn = "Date", string TimeColumn = "Time")
		{
			return Context.CustomDate(DateColumn) + Context.CustomTime(TimeColumn);
		}
		public DateTime CustomDate(string DateColumn)
		{
			long DateValue = Context.TryParseLong(DateColumn);
			// The column holds a day count from this base date. For example, 1 gives 28 Dec 1800
			// plus one day, which is 29 Dec 1800.
			DateTime Result = new DateTime(1800, 12, 28).AddDays(DateValue);
			return Result;
		}
		public TimeSpan CustomTime(string TimeColumn)
		{
			// Each unit is ten milliseconds. For example, 360000 gives 3,600,000 ms, one hour,
			// which CustomDateTime adds to the date.
			return TimeSpan.FromMilliseconds(Context.TryParseLong(TimeColumn) * 10);
		}
	}
}
