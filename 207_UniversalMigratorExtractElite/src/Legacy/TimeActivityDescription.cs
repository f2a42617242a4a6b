/*
 * Reads the narrative text of time activities as TimeActivityDescription entries, each tied to its
 * parent by Activity_RecID and ordered by Sequence. ListAsync combines two description tables into
 * one query and passes it, with Parser, to LegacyParser.ListAsync.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Elite.Legacy
{
    internal record TimeActivityDescription : EntryDescription
    {
        protected override Type EqualityContract
        {
            get
            {
                return typeof(TimeActivityDescription);
            }
        }

        /// <summary>
        /// ParentId parses the trimmed Activity_RecID as a long, while DisplayOrder comes from
        /// Sequence.
        /// </summary>
        private static TimeActivityDescription Parser(DataReaderParserContext Context)
        {
            return new TimeActivityDescription
            {
                Id = Context.TryParseLong("Id"),
                ParentId = Context.TryParseLong("Activity_RecID"),
                DisplayOrder = Context.TryParseLong("Sequence"),
                Description = Context.TryParseString("Narrative", ignoreCase: true)
            };
        }

        public static IAsyncEnumerable<TimeActivityDescription> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default(CancellationToken))
        {
            // UNION ALL keeps every row from both tables, duplicates included. The trailing ORDER
            // BY sorts the combined result, so all fragments of one activity come together in
            // Sequence order.
            string Query = "SELECT Id, RTRIM(Activity_RecID) AS Activity_RecID, Sequence, RTRIM(Narrative) AS Narrative FROM dbo.TimeActivityDescriptions45\r\n            UNION ALL \r\nSELECT Id, RTRIM(Activity_RecID) AS Activity_RecID, Sequence, RTRIM(Narrative) AS Narrative FROM dbo.TimeActivityDescriptions30\r\nORDER BY Activity_RecID, Sequence";
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
        }
    }
}
