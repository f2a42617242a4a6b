/*
 * Notes are read from a legacy query as records keyed by a composite Id of a string and a number.
 * ListAsync joins the Note_dvro query text to the private Parser through LegacyParser.ListAsync.
 */
namespace UniversalMigrator.Extract.ProTempus.Legacy
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using UniversalMigrator.Storage;
    using UniversalMigrator.Storage.Legacy;
    
    internal record Note : LegacyRecord<(String MatterId, Int64 ContactId)>
    {
        public required DateTime? NoteDate { get; init; }

        public required String Description { get; init; }

        public required String NoteType { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            // Adds nothing to the base display, so a note shows only what LegacyRecord itself
            // provides.
            DisplayBuilder Output = base.GetDebuggerDisplayBuilder(Builder);
            return Output;
        }

        private static Note Parser(DataReaderParserContext Context)
        {
            // The two key columns are read before the initializer so they can be combined into the
            // tuple Id: MatterId fills the String slot and MasterId fills the Int64 slot.
            Int64 MasterId = Context.TryParseLong("MasterId");
            String MatterId = Context.TryParseString("MatterId", true);
            
            Note Output = new Note
            {
                Id = (MatterId, MasterId),
                NoteDate = Context.TryParseDateTime("NoteDate").OldIsNull(null),
                Description = Context.TryParseString("Description", true),
                NoteType = Context.TryParseString("NoteType", true),
            };

            return Output;
        }

        public static IAsyncEnumerable<Note> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            String SqlQuery = Note_dvro.SqlQuery;

            return LegacyParser.ListAsync<Note>(ConnectionString, ConnectionType, Parser, SqlQuery, Token);
        }
    }
}
