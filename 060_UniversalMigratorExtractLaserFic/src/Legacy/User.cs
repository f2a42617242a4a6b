/*
 * Maps each row of the legacy users table to a User record that keeps the szSid bytes and uses
 * them as its key.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;


namespace UniversalMigrator.Extract.LaserFiche.Legacy;

internal record User : LegacyRecord<string>
    {
        public required byte[] Sid { get; init; }


        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder);


        private static User Parser(DataReaderParserContext Context)
        {
            // The same column is read twice: once as an upper-case hex string for the Id, which
            // GetUserId takes as text, and once as raw bytes for Sid.
            var Id = Context.TryParseSid(@"szSid");
            var Sid = Context.TryParseBytes(@"szSid");

            return new()
            {
                Id = Id,

                Sid = Sid,
            };
        }

        public static IAsyncEnumerable<User> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            var Query = $@"SELECT * FROM [dbo].[users]";
            return LegacyParser.ListAsync(ConnectionString, ConnectionType,
                Parser, Query, Token);
        }
    }
