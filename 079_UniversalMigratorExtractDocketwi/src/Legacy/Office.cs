/*
 * Reads the offices table as immutable Office records. ListAsync hands a query for every column
 * and the row mapper Parser to the shared legacy reader, which calls Parser on each row to fill
 * the id, name, EIN and timestamps.
 */
using UniversalMigrator.Storage;
using System.Runtime.CompilerServices;

namespace UniversalMigrator.Extract.Docketwise.Legacy
{
    internal record Office : Storage.Legacy.LegacyRecord<long>
    {
        public required string Name { get; init; }

        public required string EIN { get; init; }

        public required DateTimeOffset? Created_At { get; init; }

        public required DateTimeOffset? Updated_At { get; init; }

        /// <summary>
        /// The debugger display shows whatever the base record shows, plus the office name.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
            base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);

        static Office Parser(DataReaderParserContext Context)
        {
            return new Office
            {
                Id = Context.Id(),
                Name = Context.Name(),
                EIN = Context.TryParseString("ein", true),
                Created_At = Context.Created_At(),
                Updated_At = Context.Updated_At()
            };
        }

        /// <summary>
        /// Query and row parser are handed to the shared legacy reader, which yields offices
        /// lazily as the stream is enumerated.
        /// </summary>
        public static IAsyncEnumerable<Office> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            // The query has no filter or ordering, so every office row comes back in whatever
            // order the database returns it.
            string Sql = "SELECT * FROM offices";

            return Storage.Legacy.LegacyParser.ListAsync<Office>(ConnectionString, ConnectionType, Parser, Sql, Token);
        }
    }
}
