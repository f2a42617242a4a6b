/*
 * Maps each row of the legacy tags table to a Tag record keyed by TagID, with the subject and
 * description taken as text.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;


namespace UniversalMigrator.Extract.LaserFiche.Legacy;

internal record Tag : LegacyRecord<long>
    {
        public required string Subject { get; init; }
        public required string Description { get; init; }


        /// <summary>
        /// Appends the subject so that a tag shows by name in the debugger.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);


        private static Tag Parser(DataReaderParserContext Context) => new()
        {
            Id = Context.TryParseLong(@"TagID"),
            Subject = Context.TryParseString(@"subject", true)!,
            Description = Context.TryParseString(@"description", true)!,
        };

        public static IAsyncEnumerable<Tag> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            // Reads the whole table with no filter; LegacyParser runs the query and applies Parser
            // to each row.
            var Query = $@"SELECT * FROM [dbo].[tags]";
            return LegacyParser.ListAsync(ConnectionString, ConnectionType,
                Parser, Query, Token);
        }
    }
