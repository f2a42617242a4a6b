/*
 * Loads user categories from a legacy database. ListAsync runs the category list query through
 * LegacyParser.ListAsync with Parser as the mapping delegate, and Parser builds each record from a
 * single id column.
 */
using System.Collections.Generic;
using System.Threading;
using DatabaseConnectionType = UniversalMigrator.Storage.DatabaseConnectionType;
using LegacyParser = UniversalMigrator.Storage.Legacy.LegacyParser;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Prevail.Legacy
{
    internal record UserCategory : LegacyRecord<string>
    {
        public required string ReferenceCode { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder).Data.Add(ReferenceCode);
        }

        private static UserCategory Parser(DataReaderParserContext Context)
        {
            // The id is read once and used as both the record key and ReferenceCode, so the two
            // are always equal for records built here.
            string id = Context.TryParseString(Strings.UserCategoryIdColumn(), true);
            return new UserCategory
            {
                Id = id,
                ReferenceCode = id
            };
        }

        public static IAsyncEnumerable<UserCategory> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default(CancellationToken))
        {
            string commandText = Strings.UserCategoryListQuery();
            return LegacyParser.ListAsync<UserCategory>(ConnectionString, ConnectionType, Parser, commandText, Token);
        }
    }
}
