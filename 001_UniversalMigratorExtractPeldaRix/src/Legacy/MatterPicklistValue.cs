/*
 * Streams the Picklists table as MatterPicklistValue records in ascending List_ID order; each
 * record ties a matter to an item of one picklist type. ListAsync passes its query and the static
 * Parser to LegacyParser.ListAsync, and Parser maps one reader context to one record.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PeldaRix.Legacy
{
    internal record MatterPicklistValue : AuditRecord<long>
    {
        public required Int64 MatterId { get; init; }

        public required String PicklistTypeCode { get; init; }

        public required PicklistType PicklistType { get; init; }

        public required Int64 PicklistItem1Id { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder);
        }

        static MatterPicklistValue Parser(DataReaderParserContext Context)
        {
            // The raw Field_TYPE text is kept in PicklistTypeCode alongside the parsed
            // PicklistType, so the original code stays available whatever PicklistTypes.Parse
            // returns. Object_Reference becomes PicklistItem1Id.
            var sPicklistId = Context.TryParseString("Field_TYPE", true);
            var PicklistType = PicklistTypes.Parse(sPicklistId);
            return new MatterPicklistValue
            {
                Id = Context.TryParseLong("List_ID"),
                MatterId = Context.TryParseLong("Matter_ID"),
                PicklistTypeCode = sPicklistId,
                PicklistType = PicklistType,
                PicklistItem1Id = Context.TryParseLong("Object_Reference"),
                Created_By_UserId = Context.Created_By("Added_By"),
                Updated_By_UserId = Context.Updated_By("Edited_By"),
                Created_At_Local = Context.Created_At("Date_Added"),
                Updated_At_Local = Context.Updated_At("Date_edited"),
            };
        }

        public static IAsyncEnumerable<MatterPicklistValue> ListAsync(
            String ConnectionString,
            DatabaseConnectionType ConnectionType,
            CancellationToken Token = default)
        {
            // The column names here, including the lower-case Date_edited, are the names Parser
            // asks for. The table is read with NOLOCK and in ascending List_ID order.
            var Query = @"/*lang=sql*/
SELECT
	Picklists.List_ID AS List_ID,
    Picklists.Matter_ID,
    Picklists.Field_TYPE,
    Picklists.Object_Reference,
    Picklists.Added_By,
    Picklists.Date_Added,
    Picklists.Edited_By,
    Picklists.Date_edited
FROM Picklists WITH (NOLOCK)
ORDER BY
    Picklists.List_ID
";
            return LegacyParser.ListAsync(
                    ConnectionString,
                    ConnectionType,
                    Parser,
                    Query,
                    Token);
        }
    }
}
