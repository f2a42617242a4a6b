/*
 * Matter rows are read from a legacy database query and turned into immutable records, one per
 * row. ListAsync pairs the query text from Matter_lsqx with the private Parser and hands both to
 * LegacyParser.ListAsync, which returns an async sequence. GetDebuggerDisplayBuilder sets how a
 * record appears while debugging.
 */
namespace UniversalMigrator.Extract.ProTempus.Legacy
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using UniversalMigrator.Storage;
    using UniversalMigrator.Storage.Legacy;
    
    /// <summary>
    /// Derives from the non-generic LegacyRecord, so Parser sets no Id of its own; instead, the
    /// contact and practice area ids are shown together in the Id part of the debugger display.
    /// </summary>
    internal record Matter : LegacyRecord
    {
        public required String ContactId { get; init; }
    
        public required String PracticeAreaId { get; init; }
    
        public required String Description1 { get; init; }
    
        public required String Description2 { get; init; }
    
        public required String Originator { get; init; }
    
        public required String DisplayNumber { get; init; }
    
        public required String Staff { get; init; }
    
        public required DateTime Created_At { get; init; }
    
        public required DateTime? Closed_At { get; init; }
    
        public required String Document_Path { get; init; }
    
        public required String Notes { get; init; }
    
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            DisplayBuilder Output = base.GetDebuggerDisplayBuilder(Builder);
    
            // Each Add returns the builder to continue with, which is why the result is reassigned
            // every time; both ids go into the Id part as one pair.
            Output = Output.Id.Add(new[] { this.ContactId, this.PracticeAreaId });
            Output = Output.Prefix.Add(this.DisplayNumber);
            Output = Output.Data.Add(this.Description1);
            return Output;
        }
    
        private static Matter Parser(DataReaderParserContext Context)
        {
            // Every property is required, so this initializer must set all of them or the code
            // does not compile; column names such as CreatedAt must match the names the query
            // returns.
            Matter Output = new Matter
            {
                ContactId = Context.TryParseString("ContactId", true),
                PracticeAreaId = Context.TryParseString("PracticeAreaId", true),
                Description1 = Context.TryParseString("Description1", true),
                Description2 = Context.TryParseString("Description2", true),
                Originator = Context.TryParseString("Originator", true),
                DisplayNumber = Context.TryParseString("DisplayNumber", true),
                Created_At = Context.TryParseDateTime("CreatedAt"),
                Closed_At = Context.TryParseDateTime("ClosedAt").OldIsNull(null),
                Staff = Context.TryParseString("Staff", true),
                Document_Path = Context.TryParseString("Document_Path", true),
                Notes = Context.TryParseString("Notes", true),
            };
    
            return Output;
        }
    
        public static IAsyncEnumerable<Matter> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            String SqlQuery = Matter_lsqx.SqlQuery;
    
            return LegacyParser.ListAsync<Matter>(ConnectionString, ConnectionType, Parser, SqlQuery, Token);
        }
    }
}
