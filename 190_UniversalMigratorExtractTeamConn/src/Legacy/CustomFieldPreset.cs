/*
 * Loads the CUSTOMFIELDPRESET rows whose ISDELETED flag is 0 as CustomFieldPreset records, each
 * linked to its custom field definition through a join. ListAsync gives the joined query and the
 * private Parser to LegacyParser.ListAsync, which returns the records as an async stream. Parser
 * reads each column by name from the SELECT list.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TeamConnect.Legacy
{
    internal record CustomFieldPreset: LegacyRecord<long>
    {
        public required long? DisplayOrder { get; init; }

        public required long? ParentId { get; init; }

        /// <summary>
        /// Set from the joined cf.CUSTOMFIELD_ID, so it is null when the preset's CUSTOMFIELD_ID
        /// has no matching CUSTOMFIELD row.
        /// </summary>
        public required long? DefinitionId { get; init; }

        public required long? VersionId { get; init; }

        public required bool IsActive { get; init; }

        public required string? Subject { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
            base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);

        private static CustomFieldPreset Parser(DataReaderParserContext Context) => new CustomFieldPreset
        {
            Id = Context.Id(@"CUSTOMFIELDPRESET_ID"),
            DisplayOrder = Context.DisplayOrder(@"DISPLAYORDER"),
            IsActive = Context.IsActive(@"ISACTIVE"),
            VersionId = Context.VersionId(@"VERSIONID"),
            Subject = Context.Name("NAME"),
            ParentId = Context.Parent_Id("PARENT_ID"),
            DefinitionId = Context.TryParseLong(@"CUSTOMFIELD_ID")
        };

        /// <summary>
        /// This query has no ORDER BY, so the rows come back in whatever order the database
        /// returns, unlike the other lists, which sort by id.
        /// </summary>
        public static IAsyncEnumerable<CustomFieldPreset> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) =>
            LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, @"
SELECT
  cp.`CUSTOMFIELDPRESET_ID`
  ,cp.`DISPLAYORDER`
  ,cp.`ISACTIVE`
  ,cp.`VERSIONID`
  ,cp.`NAME`
  ,cp.`PARENT_ID`
  ,cf.`CUSTOMFIELD_ID`
FROM
  `CUSTOMFIELDPRESET` cp
LEFT JOIN
  `CUSTOMFIELD` cf
ON
  cp.`CUSTOMFIELD_ID` = cf.`CUSTOMFIELD_ID`
WHERE
  cp.`ISDELETED` = 0
", Token);
    }
}
