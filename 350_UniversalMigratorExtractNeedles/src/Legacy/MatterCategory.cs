/*
 * Streams the Matter_Categories table as MatterCategory records. Each record is keyed by its
 * CategoryID1 and CategoryID2 pair, the same values Matter holds in Group_Id and GroupLocation_Id.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Needles.Legacy
{
    internal record MatterCategory : LegacyRecord<(long CategoryID1, long CategoryID2)>
    {
        public required long Category_Id { get; init; }
        public required long CategoryLocation_Id { get; init; }
        public required string? Subject { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            // Shows the subject as display data and the location id, labelled KeyID, as a postfix.
            return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject).Postfix.AddExpression(CategoryLocation_Id, "KeyID");
        }

        private static MatterCategory Parser(DataReaderParserContext Context)
        {
            // ID is parsed once and reused for both the tuple Id and Category_Id.
            // CategoryLocation_Id parses CategoryID2 again, so it has the same value as Location.
            var ID = Context.TryParseLong("CategoryID1");
            var Location = Context.TryParseLong("CategoryID2");
            return new()
            {
                Id = (ID, Location),
                Category_Id = ID,
                CategoryLocation_Id = Context.TryParseLong("CategoryID2"),
                Subject = Context.TryParseString("Subject", true),
            };
        }

        /// <summary>
        /// Each row is parsed only as the returned sequence is enumerated.
        /// </summary>
        public static IAsyncEnumerable<MatterCategory> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            var Query = "SELECT * FROM Matter_Categories";
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
        }
    }
}
