/*
 * Adds reader helpers that parse the case id, modification time and modifying user from default
 * column names, plus a stream filter on record ids.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Extract.CaseAdvantage.Agents;

namespace UniversalMigrator.Extract.CaseAdvantage.Legacy
{
    internal static class __DataReaderExtensions
    {
        public static Int64 CaseId(this DataReaderParserContext Context, String Column = "CaseId") => Context.TryParseLong(Column);
        public static DateTime Modified(this DataReaderParserContext Context, String Column = "Modified") => Context.TryParseDateTime(Column);
        public static String? Updated_By(this DataReaderParserContext Context, String Column = "ModifiedBy") => Context.TryParseString(Column, true);

        /// <summary>
        /// Keeps only records with a positive Id, so zero and negative ids are dropped lazily as
        /// the stream is read.
        /// </summary>
        public static IAsyncEnumerable<T> WhereIdIsValid<T>(this IAsyncEnumerable<T> This) where T : LegacyRecord<Int64> =>
            This.Where(x => x.Id > 0);
    }
}
