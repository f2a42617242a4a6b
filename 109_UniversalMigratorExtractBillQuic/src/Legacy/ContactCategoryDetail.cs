/*
 * Reads links between members and contact category groups as GroupDetailBase records, streaming
 * them through LegacyParser.ListAsync with the __ListStatement SQL text and the private Parser
 * delegate.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.BillQuick.Legacy
{
    internal record ContactCategoryDetail : GroupDetailBase
    {
        /// <summary>
        /// MemberId and GroupId are kept as raw strings read under their property names. Nothing
        /// here checks that they match an existing member or group record.
        /// </summary>
        private static ContactCategoryDetail Parser(DataReaderParserContext Context) => new()
        {
            Id = Context.TryParseString(nameof(Id), true),
            MemberId = Context.TryParseString(nameof(MemberId), true),
            GroupId = Context.TryParseString(nameof(GroupId), true),
            Updated_At = Context.Updated_At("__Committed"),
        };

        public static IAsyncEnumerable<ContactCategoryDetail> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            var s = __ListStatement.SqlText;
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, s, Token);
        }
    }
}
