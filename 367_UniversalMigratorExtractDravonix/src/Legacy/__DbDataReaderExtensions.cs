/*
 * Reader helpers for the Dravonix parsers: each one reads a named column from a
 * DataReaderParserContext. The name defaults to a Frame constant, so a parser can omit it for the
 * usual column or pass another, as User.Parser does with RecordId(Column.Id).
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Dravonix.Legacy
{
    static class __DbDataReaderExtensions
    {
        public static long Oid(this DataReaderParserContext Context, string Column = Frame.Oid) { return Context.TryParseLong(Column); }
        /// <summary>
        /// The oid helpers that refer to other records pass the value through ZeroIsNull and return
        /// long?, while Oid, RecordId and DisplayOrder return a plain long.
        /// </summary>
        public static long? ContactOid(this DataReaderParserContext Context, string Column = Frame.ContactOid) { return Context.TryParseLong(Column).ZeroIsNull(); }
        public static long? ClientOid(this DataReaderParserContext Context, string Column = Frame.ClientOid) { return Context.TryParseLong(Column).ZeroIsNull(); }
        public static long? CaseOid(this DataReaderParserContext Context, string Column = Frame.CaseOid) { return Context.TryParseLong(Column).ZeroIsNull(); }
        public static long? PersonOid(this DataReaderParserContext Context, string Column = Frame.PersonOid) { return Context.TryParseLong(Column).ZeroIsNull(); }
        public static long? InvoiceNumber(this DataReaderParserContext Context, string Column = Frame.InvoiceNumber) { return Context.TryParseLong(Column).ZeroIsNull(); }
        public static long? EnteredByOid(this DataReaderParserContext Context, string Column = Frame.EnteredByOid) { return Context.TryParseLong(Column).ZeroIsNull(); }

        public static long RecordId(this DataReaderParserContext Context, string Column = Frame.RecordId) { return Context.TryParseLong(Column); }
        public static string Code(this DataReaderParserContext Context, string Column = Frame.Code) { return Context.TryParseString(Column); }
        public static string Description(this DataReaderParserContext Context, string Column = Frame.Description) { return Context.TryParseString(Column); }
        public static string Notes(this DataReaderParserContext Context, string Column = Frame.Notes) { return Context.TryParseString(Column); }
        public static long DisplayOrder(this DataReaderParserContext Context, string Column = Frame.DisplayOrder) { return Context.TryParseLong(Column); }

        /// <summary>
        /// Reads the columns Prefix+FirstIndex through Prefix+LastIndex inclusive, filters them
        /// through WhereIsNotBlank and joins the rest with JoinSpace. For example, FirstIndex 1 and
        /// LastIndex 3 read Desc1, Desc2 and Desc3. If FirstIndex exceeds LastIndex, no column is
        /// read.
        /// </summary>
        public static string Desc(this DataReaderParserContext Context, long FirstIndex, long LastIndex, string Prefix = "Desc")
        {
            var list = new List<string>();
            for (var i = FirstIndex; i <= LastIndex; ++i)
            {
                var value = Context.TryParseString($"{Prefix}{i}");
                list.Add(value);
            }
            return list
                .WhereIsNotBlank()
                .JoinSpace();
        }

        public static TimeSpan Duration(this DataReaderParserContext Context, string Prefix)
        {
            // Builds both column names from one prefix, so a prefix such as Work reads WorkHours
            // and WorkMinutes.
            return Duration(Context, Prefix + "Hours", Prefix + "Minutes");
        }
        public static TimeSpan Duration(this DataReaderParserContext Context, string HourColumn, string UnitsColumn)
        {
            var hours = Context.TryParseLong(HourColumn);
            var units = Context.TryParseLong(UnitsColumn);
            // The second column is taken as hundredths of an hour: hours 2 and units 50 give (200
            // + 50) / 100 = 2.5 hours, which is 2 h 30 min.
            return TimeSpan.FromHours(((hours * 100d) + units) / 100d);
        }
    }
}
