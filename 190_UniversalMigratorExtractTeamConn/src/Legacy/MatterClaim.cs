/*
 * Reads the CLAIMS rows whose ISDELETED flag is 0, ordered by CLAIMS_ID, into MatterClaim records
 * that carry the audit fields of LegacyBase. ListAsync passes the query and the private Parser to
 * LegacyParser.ListAsync, which returns the records as an async stream.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TeamConnect.Legacy
{
    internal record MatterClaim: LegacyBase
    {
        public required string? ReferenceCode { get; init; }

        public required string? Subject { get; init; }

        public required string? Description { get; init; }

        /// <summary>
        /// Filled from the VERSIONID column; the other records name this property VersionId.
        /// </summary>
        public required long? Version { get; init; }

        /// <summary>
        /// The debugger display shows the reference code, subject and description after the base
        /// display.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
            base.GetDebuggerDisplayBuilder(Builder).Data.Add(ReferenceCode, Subject, Description);

        /// <summary>
        /// Created_OnBehalfOf_Id is always null because the query selects no column for it.
        /// ADDDATEX feeds the created timestamp and UPDATEDATEX feeds the updated one.
        /// </summary>
        private static MatterClaim Parser(DataReaderParserContext Context) => new MatterClaim
        {
            Id = Context.Id(@"CLAIMS_ID"),
            ReferenceCode = Context.TryParseString(@"REFERENCECODE"),
            Subject = Context.TryParseString(@"SUBJECT"),
            Description = Context.TryParseString(@"DESCRIPTION"),
            Version = Context.VersionId(@"VERSIONID"),
            Created_At = Context.Created_At(@"ADDDATEX"),
            Created_By_Id = Context.Created_By_Id(@"PERSONNEL_ADD_ID"),
            Created_OnBehalfOf_Id = null,
            Updated_At = Context.Updated_At(@"UPDATEDATEX"),
            Updated_By_Id = Context.Created_By_Id(@"PERSONNEL_ADD_ID")
        };

        public static IAsyncEnumerable<MatterClaim> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) =>
            LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, @"
SELECT
  `CLAIMS_ID`
  ,`REFERENCECODE`
  ,`SUBJECT`
  ,`DESCRIPTION`
  ,`VERSIONID`
  ,`ADDDATEX`
  ,`PERSONNEL_ADD_ID`
  ,`UPDATEDATEX`
FROM
  `CLAIMS`
WHERE
  `ISDELETED` = 0
ORDER BY
  `CLAIMS_ID`
", Token);
    }
}
