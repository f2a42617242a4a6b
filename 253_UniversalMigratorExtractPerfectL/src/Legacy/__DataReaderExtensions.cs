/*
 * Adds extension methods to DataReaderParserContext that use common column names as defaults, so a
 * parser can read a shared field with one call. A caller can pass another column name instead.
 * Most methods call TryParseString, TryParseLong or TryParseBool directly. PerfectLawDateTime
 * builds a single value from a separate date column and time column.
 */
namespace UniversalMigrator.Extract.PerfectLaw.Legacy
{
    internal static class __DataReaderExtensions
    {
        /// <summary>
        /// Returns the inverse of the flag, so a row counts as active when the column parses as
        /// false.
        /// </summary>
        public static Boolean NotInactive(this DataReaderParserContext Context, string Column = "Inactive")
        {
            return !Context.TryParseBool(Column);
        }
        /// <summary>
        /// The free-text readers pass true, but the code readers below do not.
        /// </summary>
        public static string? Description(this DataReaderParserContext Context, string Column = "Descrip") => Context.TryParseString(Column, true);
        public static string? Name(this DataReaderParserContext Context, string Column = "Name") => Context.TryParseString(Column, true);
        public static string? Notes(this DataReaderParserContext Context, string Column = "Notes") => Context.TryParseString(Column, true);
        public static string? RecordId(this DataReaderParserContext Context, string Column = "rec_num") => Context.TryParseString(Column);
        public static string? ParentRecordId(this DataReaderParserContext Context, string Column = "parent_num") => Context.TryParseString(Column);
        public static long RowId(this DataReaderParserContext Context, string Column = "row_id") => Context.TryParseLong(Column);
        public static string? EventId(this DataReaderParserContext Context, string Column = "event_code") => Context.TryParseString(Column);
        public static string? InvoiceCode(this DataReaderParserContext Context, string Column = "bill_code") => Context.TryParseString(Column);
        public static string? ClientCode(this DataReaderParserContext Context, string Column = "clt_code") => Context.TryParseString(Column);
        public static string? MatterCode(this DataReaderParserContext Context, string Column = "mat_code") => Context.TryParseString(Column);
        public static string? UserCode(this DataReaderParserContext Context, string Column = "atty_code") => Context.TryParseString(Column);
        public static string? CreatedBy(this DataReaderParserContext Context, string Column = "created_by") => Context.TryParseString(Column);
        public static string? UpdatedBy(this DataReaderParserContext Context, string Column = "last_oper") => Context.TryParseString(Column);
        /// <summary>
        /// CreatedAt and UpdatedAt only supply their column pairs to PerfectLawDateTime.
        /// </summary>
        public static DateTime CreatedAt(this DataReaderParserContext Context, string DateColumn = "created_on", string TimeColumn = "create_tim") => Context.PerfectLawDateTime(DateColumn, TimeColumn);
        public static DateTime UpdatedAt(this DataReaderParserContext Context, string DateColumn = "last_date", string TimeColumn = "last_time") => Context.PerfectLawDateTime(DateColumn, TimeColumn);
        public static DateTime PerfectLawDateTime(this DataReaderParserContext Context, string DateColumn, string TimeColumn)
        {
            var date = Context.TryParseDateTime(DateColumn);
            // Keeps only digit characters, so a value like "14:35" becomes "1435".
            var time = Context.TryParseString(TimeColumn, true).WhereIs(CharType.Number).Join();
            var dateTime = date;
            // Time is added only for exactly four digits whose two halves both parse: "1435" adds
            // 14 hours and 35 minutes. A value like "935" leaves the date unchanged. The values
            // are not range-checked, so "2590" moves the result into the next day.
            if (time is { Length: 4 } && time[0..2].Parse().AsLong().TryGetValue(out var hours) && time[2..4].Parse().AsLong().TryGetValue(out var minutes))
            {
                dateTime = dateTime.AddHours(hours).AddMinutes (minutes);
            }
            return dateTime; 
        }
    }
}
