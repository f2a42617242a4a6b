/*
 * Practice areas are read from a legacy query as records keyed by a string Id, using the
 * PracticeArea_vgki query text and the private Parser through LegacyParser.ListAsync.
 */
namespace UniversalMigrator.Extract.ProTempus.Legacy
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using UniversalMigrator.Storage;
    using UniversalMigrator.Storage.Legacy;
    
    internal record PracticeArea : LegacyRecord<String>
    {
        public required String Description { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            DisplayBuilder Output = base.GetDebuggerDisplayBuilder(Builder);

            // Only the description is added here; anything shown for the Id comes from the base
            // builder.
            Output = Output.Data.Add(this.Description);
            return Output;
        }

        private static PracticeArea Parser(DataReaderParserContext Context)
        {
            // The PracticeAreaId column becomes the record's Id as a string, so no numeric
            // conversion is involved.
            String PracticeAreaId = Context.TryParseString("PracticeAreaId", true);
            
            PracticeArea Output = new PracticeArea
            {
                Id = PracticeAreaId,
                Description = Context.TryParseString("PracticeAreaId", true),
            };

            return Output;
        }

        public static IAsyncEnumerable<PracticeArea> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            String SqlQuery = PracticeArea_vgki.SqlQuery;

            return LegacyParser.ListAsync<PracticeArea>(ConnectionString, ConnectionType, Parser, SqlQuery, Token);
        }
    }
}
