/*
 * Reads the rows of the CURRENCYPRESET table whose ISDELETED flag is 0, ordered by id, into
 * immutable CurrencyPreset records that carry the audit fields of LegacyBase. ListAsync passes the
 * SQL and the private Parser to LegacyParser.ListAsync, which returns the records as an async
 * stream. Parser fills each record from the context by column name, so every column it reads must
 * appear in the SELECT list.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TeamConnect.Legacy
{
    internal record CurrencyPreset: LegacyBase
    {
        public required long? VersionId { get; init; }

        public required long? Rate { get; init; }

        public required string? ReferenceCode { get; init; }

        public required string? Subject { get; init; }

        public required string? Description { get; init; }

        /// <summary>
        /// The debugger display is the base display with Subject appended.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
            base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);

        /// <summary>
        /// Created_OnBehalfOf_Id is always null because the query selects no column for it. Each
        /// column name passed to Context must match a SELECT column exactly.
        /// </summary>
        private static CurrencyPreset Parser(DataReaderParserContext Context) => new CurrencyPreset
        {
            Id = Context.Id(@"CURRENCYPRESET_ID"),
            VersionId = Context.TryParseLong(@"VERSIONID"),
            Rate = Context.TryParseLong(@"RATE"),
            ReferenceCode = Context.TryParseString(@"REFERENCECODE"),
            Subject = Context.TryParseString(@"SUBJECT"),
            Description = Context.TryParseString(@"DESCRIPTION"),
            Created_At = Context.Created_At(@"ADDDATEX"),
            Created_OnBehalfOf_Id = null,
            Created_By_Id = Context.Created_By_Id(@"PERSONNEL_ADD_ID"),
            Updated_At = Context.Updated_At(@"UPDATEDATEX"),
            Updated_By_Id = Context.Created_By_Id(@"PERSONNEL_ADD_ID")
        };

        /// <summary>
        /// Identifiers are quoted with backticks, and the WHERE clause keeps only rows whose
        /// ISDELETED value is 0.
        /// </summary>
        public static IAsyncEnumerable<CurrencyPreset> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) =>
            LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, @"
SELECT
  `CURRENCYPRESET_ID`
  ,`VERSIONID`
  ,`RATE`
  ,`REFERENCECODE`
  ,`SUBJECT`
  ,`DESCRIPTION`
  ,`ADDDATEX`
  ,`PERSONNEL_ADD_ID`
  ,`UPDATEDATEX`
FROM
  `CURRENCYPRESET`
WHERE
  `ISDELETED` = 0
ORDER BY
  `CURRENCYPRESET_ID`
", Token);
    }
}
