/*
 * Loads the Offices table into Office records, each holding an Office_ID and a Description, in
 * ascending id order. Loading goes through LegacyParser.ListAsync with the static Parser, which
 * sets no audit fields.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PeldaRix.Legacy
{
    internal record Office : LegacyRecord<long>
    {
        public required string Description { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            // The debugger display adds the Description to the base display data.
            return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Description);
        }

        static Office Parser(DataReaderParserContext Context)
        {
            return new Office
            {
                Id = Context.TryParseLong("Office_ID"),
                Description = Context.TryParseString("Description", true),
            };
        }

        public static IAsyncEnumerable<Office> ListAsync(
            String ConnectionString,
            DatabaseConnectionType ConnectionType,
            CancellationToken Token = default)
        {
            // UPDLOCK with HOLDLOCK takes update locks on the rows read and keeps them until the
            // enclosing transaction ends.
            var Query = @"/*lang=sql*/
SELECT
	Offices.Office_ID,
	Offices.Description
FROM Offices WITH (UPDLOCK, HOLDLOCK)
ORDER BY
	Offices.Office_ID ASC
;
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
