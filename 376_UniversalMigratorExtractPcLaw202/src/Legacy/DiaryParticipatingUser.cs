/*
 * Reads the Diary_Participating_User table into immutable records. ListAsync passes a fixed SELECT
 * and the private Parser to LegacyParser.ListAsync, which reads the rows through Parser.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PcLaw2021.Legacy
{
    // Table: Diary_Participating_User
    internal record DiaryParticipatingUser : LegacyRecord<long>
    {
        public required RecordStatus Status { get; init; }

        public required long DiaryId { get; init; }

        public required long? UserId { get; init; }

        public required DateOnly? Date { get; init; }

        /// <summary>
        /// Maps one row by column name, so each name here must match a column selected in
        /// ListAsync. Status and Date are converted by the shared PcLawParser helpers.
        /// </summary>
        private static DiaryParticipatingUser Parser(DataReaderParserContext Context) =>
            new()
            {
                Id = Context.TryParseLong("Diary_Participating_User_ID"),
                Status = PcLawParser.TryParseRecordStatus(Context, "Record_Status"),
                DiaryId = Context.TryParseLong("Diary_ID"),
                UserId = Context.TryParseLong("User_ID"),
                Date = PcLawParser.TryParsePcLawDate(Context, "Date")
            };

        /// <summary>
        /// When Token is left at its default, it is CancellationToken.None, and the listing cannot
        /// be cancelled.
        /// </summary>
        public static IAsyncEnumerable<DiaryParticipatingUser> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            const string command =
            """
            SELECT
                "Diary_Participating_User_ID",
                "Record_Status",
                "Diary_ID",
                "User_ID",
                "Date"
            FROM
                "Diary_Participating_User"
            ORDER BY
                "Diary_Participating_User_ID" ASC
            """;
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, command, Token);
        }
    }
}
