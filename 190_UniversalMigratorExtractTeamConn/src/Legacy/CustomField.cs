/*
 * Loads the CUSTOMFIELD rows whose ISSECOND flag is 0, ordered by CUSTOMFIELD_ID, as CustomField
 * records. ListAsync hands the query and the private Parser to LegacyParser.ListAsync, which
 * returns the records as an async stream. The record derives straight from LegacyRecord<long>, so
 * it has no created or updated fields.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TeamConnect.Legacy
{
    internal record CustomField: LegacyRecord<long>
    {
        public required string? ReferenceCode { get; init; }

        public required string? Description { get; init; }

        public required long? VersionId { get; init; }

        public required long? RootId { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
            base.GetDebuggerDisplayBuilder(Builder).Data.Add(ReferenceCode, Description);

        /// <summary>
        /// ReferenceCode comes from INTERNALNAME, and Description comes from DISPLAYNAME through
        /// Context.Name rather than TryParseString. RootId takes PARENT_ID as it is.
        /// </summary>
        private static CustomField Parser(DataReaderParserContext Context) => new CustomField
        {
            Id = Context.Id(@"CUSTOMFIELD_ID"),
            ReferenceCode = Context.TryParseString(@"INTERNALNAME"),
            Description = Context.Name("DISPLAYNAME"),
            VersionId = Context.VersionId(@"VERSIONID"),
            RootId = Context.TryParseLong(@"PARENT_ID")
        };

        public static IAsyncEnumerable<CustomField> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) =>
            LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, @"
SELECT
  `CUSTOMFIELD_ID`
  ,`INTERNALNAME`
  ,`DISPLAYNAME`
  ,`VERSIONID`
  ,`PARENT_ID`
FROM
  `CUSTOMFIELD`
WHERE
  `ISSECOND` = 0
ORDER BY
  `CUSTOMFIELD_ID`
", Token);
    }
}
