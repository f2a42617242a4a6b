/*
 * Holds one row of the legacy preference table, with its user, item, value and a numeric Id.
 * ListAsync builds the query from fixed fragments and the given schema, then uses Parser to turn
 * each row into a record.
 */
using System.Collections.Frozen;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Storage;
using static UniversalMigrator.Statics;

namespace UniversalMigrator.Extract.TimeMatters.Legacy
{
    internal record Preference : LegacyRecord<Int64>
    {
        public required String User { get; init; }
        public required Int64 Item { get; init; }
        public required String Value { get; init; }

        public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Value);


        /// <summary>
        /// Id is read as a long to match LegacyRecord&lt;Int64&gt;. A row whose columns are missing
        /// fails here, because every property is required.
        /// </summary>
        private static Preference Parser(DataReaderParserContext Context) => new()
        {
            User  = Context.TryParseString(DatabaseColumns.PreferenceUsername),
            Id    = Context.TryParseLong(DatabaseColumns.PreferenceId),
            Item  = Context.TryParseLong(DatabaseColumns.PreferenceItem),
            Value = Context.TryParseString(DatabaseColumns.PreferenceValue)
        };

        /// <summary>
        /// The schema is inserted between the two query fragments, with the same contract as the
        /// other legacy ListAsync methods.
        /// </summary>
        public static IAsyncEnumerable<Preference> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, String Schema, CancellationToken Token = default)
        {
            var sql = DatabaseQueries.ListPreferencesSqlStart + Schema + DatabaseQueries.ListPreferencesSqlEnd;
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
        }
    }
}
