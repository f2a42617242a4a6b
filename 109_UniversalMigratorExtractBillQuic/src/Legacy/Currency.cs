/*
 * Defines a currency record holding a reference code and a subject. The records are streamed
 * through LegacyParser.ListAsync, using the __ListStatement SQL text and the private Parser, which
 * fills one record from each context it is given.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.BillQuick.Legacy
{
    internal record Currency : LegacyBase
    {
        public required string ReferenceCode { get; init; }
        public required string Subject { get; init; }

        /// <summary>
        /// Adds only Subject to the base debugger display, so ReferenceCode does not appear there.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Subject)
            ;
        /// <summary>
        /// Both required properties must be set here for the initializer to compile. Id and both
        /// strings are read under their property names, while Updated_At uses the fixed
        /// "__Committed" argument.
        /// </summary>
        private static Currency Parser(DataReaderParserContext Context) => new()
        {
            Id = Context.TryParseString(nameof(Id), true),
            ReferenceCode = Context.TryParseString(nameof(ReferenceCode), true),
            Subject = Context.TryParseString(nameof(Subject), true),
            Updated_At = Context.Updated_At("__Committed"),
        };

        public static IAsyncEnumerable<Currency> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            var s = __ListStatement.SqlText;
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, s, Token);
        }
    }
}
