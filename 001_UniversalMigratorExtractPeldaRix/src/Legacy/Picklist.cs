/*
 * Reads the Control table into Picklist records, one per row, keyed by the Field_TYPE code rather
 * than by a numeric id. ListAsync hands its query and the static Parser to LegacyParser.ListAsync.
 * The query has no ORDER BY, so row order is whatever the server returns.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PeldaRix.Legacy
{
    internal record Picklist : AuditRecord<string>
    {
        public required string PicklistTypeCode { get; init; }

        public required PicklistType PicklistType { get; init; }

        public required string Subject { get; init; }

        public required string ReferenceCode { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            // The debugger display adds the type code to the type part and the Description text to
            // the data part.
            return base.GetDebuggerDisplayBuilder(Builder)
                .Type.Add(PicklistTypeCode)
                .Data.Add(Subject);
        }

        static Picklist Parser(DataReaderParserContext Context)
        {
            // The same Field_TYPE string fills Id, PicklistTypeCode and ReferenceCode, so two
            // Control rows with the same code would give records with equal ids. PicklistType
            // holds the parsed form of that code.
            var sPicklistId = Context.TryParseString("Field_TYPE", true);
            var PicklistId = sPicklistId;
            var PicklistType = PicklistTypes.Parse(sPicklistId);
            return new Picklist
            {
                Id = sPicklistId,
                PicklistType = PicklistType,
                PicklistTypeCode = PicklistId,
                ReferenceCode = PicklistId,
                Subject = Context.TryParseString("Description", true),
                Created_By_UserId = Context.Created_By("Added_By"),
                Updated_By_UserId = Context.Updated_By("Edited_By"),
                Created_At_Local = Context.Created_At("Date_Added"),
                Updated_At_Local = Context.Updated_At("Date_edited"),
            };
        }

        public static IAsyncEnumerable<Picklist> ListAsync(
            String ConnectionString,
            DatabaseConnectionType ConnectionType,
            CancellationToken Token = default)
        {
            // As in the Offices query, UPDLOCK and HOLDLOCK take update locks on the rows read and
            // hold them until the enclosing transaction ends.
            var Query = @"/*lang=sql*/
	SELECT Control.Field_TYPE, Control.Edited_By, Control.Added_By, Control.Description, Control.Date_Added, Control.Date_edited FROM Control WITH (UPDLOCK, HOLDLOCK)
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
