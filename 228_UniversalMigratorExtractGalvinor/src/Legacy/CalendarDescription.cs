/*
 * Lists the columns of the LTCALEN1 table from the database's INFORMATION_SCHEMA and turns each
 * one into a CalendarDescription. Its Id is the column name and its Description is parsed from the
 * column's default value. ListAsync passes the query and the private Parser to LegacyParser, and
 * the rows come back in the column order the table defines.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Galvinor.Legacy
{
    internal record CalendarDescription:LegacyRecord<String>
    {
        protected override Type EqualityContract { get; }=typeof(CalendarDescription);
        public required String Description { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Description);
        
        /// <summary>
        /// Parser reads only the two columns the query selects, so the names it asks for must match
        /// the quoted column names in the SELECT.
        /// </summary>
        private static new CalendarDescription Parser(DataReaderParserContext Context)
            => new CalendarDescription
            {
                Id=Context.TryParseString("column_name"),
                Description=Context.ParseCalendarDescripton("column_default")
            };
        public static new IAsyncEnumerable<CalendarDescription> ListAsync(String ConnectionString,DatabaseConnectionType ConnectionType,CancellationToken Token=default)
            => LegacyParser.ListAsync<CalendarDescription>(ConnectionString,ConnectionType,Parser,"SELECT \"column_name\", \"column_default\" FROM \"INFORMATION_SCHEMA\".\"COLUMNS\" WHERE \"TABLE_NAME\" = 'LTCALEN1' ORDER BY \"ORDINAL_POSITION\";",Token);
        public override string ToString()
        {
            StringBuilder Builder=new StringBuilder();
            Builder.Append("Calendar Description");
            Builder.Append(" {");
            if (PrintMembers(Builder))
            {
                Builder.Append(' ');
            }
            Builder.Append('}');
            return Builder.ToString();
        }
        protected override Boolean PrintMembers(StringBuilder builder)
        {
            // The ", " is written only after base output, so a base with nothing to print gives
            // "Calendar Description { Description = ... }".
            if (base.PrintMembers(builder))
            {
                builder.Append(", ");
            }
            builder.Append("Description = ");
            builder.Append(Description);
            return true;
        }
    }
}
