/*
 * Reads contact categories as GroupBase records by passing the __ListStatement SQL text and the
 * private Parser delegate to LegacyParser.ListAsync.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.BillQuick.Legacy
{
    internal record ContactCategory : GroupBase
    {
        /// <summary>
        /// Only Id, Subject, IsInactive and Updated_At are set. IsInactive comes from
        /// Context.IsInactive with the "Record" argument rather than from a field with the same
        /// name.
        /// </summary>
        private static ContactCategory Parser(DataReaderParserContext Context) => new()
        {
            Id = Context.TryParseString(nameof(Id), true),
            Subject = Context.TryParseString(nameof(Subject), true),
            IsInactive = Context.IsInactive("Record"),
            Updated_At = Context.Updated_At("__Committed"),
        };

        public static IAsyncEnumerable<ContactCategory> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            var s = __ListStatement.SqlText;
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, s, Token);
        }
    }
}
