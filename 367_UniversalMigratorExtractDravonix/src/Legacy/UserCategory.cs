/*
 * Reads timekeeper types from the legacy TimekeeperType table into UserCategory records, whose
 * DisplayNumber is the code that User.UserCategoryDisplayNumber refers to.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Dravonix.Legacy
{
    record UserCategory : LegacyRecord<long>
    {
        public required string DisplayNumber { get; init; }
        public required string Subject { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base
                .GetDebuggerDisplayBuilder(Builder)
                .Data.Add(Subject);
        }

        /// <summary>
        /// Uses the reader extensions: Oid with an explicit "Oid" column, and Code and Description
        /// with their default Frame column names.
        /// </summary>
        static UserCategory Parser(System.Data.DataReaderParserContext Context)
        {
            return new UserCategory
            {
                Id = Context.Oid(Column.Id),
                DisplayNumber = Context.Code(Column.DisplayNumber),
                Subject = Context.Description(Column.Subject),
            };
        }
        /// <summary>
        /// DisplayNumber and Subject share the Frame constants the query selects, so the parsed and
        /// the queried column names cannot drift apart.
        /// </summary>
        static class Column
        {
            public const string Id = "Oid";
            public const string DisplayNumber = Frame.Code;
            public const string Subject = Frame.Description;
        }

        public static IAsyncEnumerable<UserCategory> ListAsync(
            string ConnectionString,
            DatabaseConnectionType ConnectionType,
            CancellationToken Token = default)
        {
            // Only three columns are selected, and every row of the table is returned.
            var Query =
                $"""
                SELECT
                  {Frame.Oid},
                  {Frame.Code},
                  {Frame.Description}
                FROM
                  [TimekeeperType]
                """;

            return LegacyParser.ListAsync<UserCategory>(
                ConnectionString,
                ConnectionType,
                Parser,
                Query,
                Token);
        }
    }
}
