/*
 * Reads every row of the LTCALEN1 table into immutable CalendarCode records, each keyed by its
 * code type, holiday type and reference code together. ListAsync hands the query and the private
 * Parser to LegacyParser, which calls Parser once per row. Parser decodes the one-letter type
 * columns through the CalendarCodeTypes and CalendarEntryMors lookups before building the record.
 * ToString and PrintMembers replace the record's generated text with labelled fields.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Galvinor.Legacy
{
    internal record CalendarCode:LegacyRecord<(CalendarCodeType CodeType,CalendarEntryMor CalendarHolidayType,string ReferenceCode)>
    {
        /// <summary>
        /// Record equality checks EqualityContract, so returning this type keeps a CalendarCode
        /// from comparing equal to a base or other derived record that holds the same values.
        /// </summary>
        protected override Type EqualityContract { get; }=typeof(CalendarCode);
        public required CalendarCodeType CodeType { get; init; }
        public required String ReferenceCode { get; init; }
        public required String Subject { get; init; }
        public required CalendarEntryMor CalendarHolidayType { get; init; }
        public required Int64? Days { get; init; }
        public required String Misc { get; init; }
        public required String Master { get; init; }
        /// <summary>
        /// Set only for Holiday rows, where SBCL1REF holds the date; null for every other code
        /// type.
        /// </summary>
        public required DateOnly? HolidayDate { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder).Type.Add(CodeType).Data.Add(Subject);
        
        private static new CalendarCode Parser(DataReaderParserContext Context)
        {
            var ParsedCodeType=CalendarCodeTypes.Parse(Context.TryParseString("SBCL1TYPE"));
            var ReferenceCode=Context.TryParseString("SBCL1REF");
            // For holidays the same SBCL1REF column is read a second time through ParseDateInt.
            // Other types skip that parse, so their reference text is never read as a date.
            var HolidayDate=ParsedCodeType is not CalendarCodeType.Holiday?(DateOnly?)null:Context.ParseDateInt("SBCL1REF");
            var CalendarHolidayType=CalendarEntryMors.Parse(Context.TryParseString("SBCL1MOR"));
            // The Id tuple is built from the already parsed values, so it always agrees with the
            // CodeType, CalendarHolidayType and ReferenceCode properties.
            return new CalendarCode
            {
                Id = (ParsedCodeType,CalendarHolidayType,ReferenceCode),
                CodeType = ParsedCodeType,
                ReferenceCode = ReferenceCode,
                Subject = Context.TryParseString("SBCL1SUBJ"),
                CalendarHolidayType = CalendarHolidayType,
                Days = Context.TryParseLong("SBCL1DAYS"),
                Misc = Context.TryParseString("SBCL1SSTAT"),
                Master = Context.TryParseString("SBCL1MAST"),
                HolidayDate = HolidayDate
            };
        }
        public static new IAsyncEnumerable<CalendarCode> ListAsync(String ConnectionString,DatabaseConnectionType ConnectionType,CancellationToken Token=default)
            => LegacyParser.ListAsync<CalendarCode>(ConnectionString,ConnectionType,Parser,"SELECT * FROM LTCALEN1;",Token);
        public override string ToString()
        {
            StringBuilder Builder=new StringBuilder();
            Builder.Append("Calendar Code");
            Builder.Append(" {");
            // PrintMembers here always returns true, so the output is always "Calendar Code { ...
            // }" with a space before the closing brace.
            if (PrintMembers(Builder))
            {
                Builder.Append(' ');
            }
            Builder.Append('}');
            return Builder.ToString();
        }
        protected override Boolean PrintMembers(StringBuilder builder)
        {
            // A true result from the base means it wrote members of its own, so a comma separates
            // them from this type's fields.
            if (base.PrintMembers(builder))
            {
                builder.Append(", ");
            }
            builder.Append("Code Type = ");
            builder.Append(this.CodeType.ToString());
            builder.Append(", ");
            builder.Append("Ref. Code = ");
            builder.Append(ReferenceCode);
            builder.Append(", ");
            builder.Append("Subject = ");
            builder.Append(Subject);
            builder.Append(", ");
            builder.Append("Holiday Type = ");
            builder.Append(CalendarHolidayType.ToString());
            builder.Append(", ");
            builder.Append("Days = ");
            // A null Days or HolidayDate prints as nothing, because ToString on a nullable without
            // a value returns an empty string.
            builder.Append(Days.ToString());
            builder.Append(", ");
            builder.Append("Misc. = ");
            builder.Append(Misc);
            builder.Append(", ");
            builder.Append("Master.. = ");
            builder.Append(Master);
            builder.Append(", ");
            builder.Append("Holiday Date = ");
            builder.Append(HolidayDate.ToString());
            return true;
        }
    }
}
