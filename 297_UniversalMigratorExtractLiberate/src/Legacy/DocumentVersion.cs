/*
 * Loads every row of the legacy Version table into DocumentVersion records by passing a fixed
 * query and a private row parser to LegacyParser.ListAsync. The parser reads one Source column and
 * splits it into two fields. A numeric source becomes SourceFileId and leaves SourcePath set to
 * NoSource. Any other source is kept as SourcePath, with SourceFileId left null.
 */
namespace UniversalMigrator.Extract.Liberate.Legacy
{
    using UniversalMigrator.Storage;
    using UniversalMigrator.Storage.Legacy;
    internal record DocumentVersion(): LegacyRecord<long>
    {
        public required string ClientId { get; init; }
        public required string MatterId { get; init; }
        public required string ReferenceCode { get; init; }
        public required DateTime Date { get; init; }
        public required string SourcePath { get; init; }
        /// <summary>
        /// This is non-null only when the Source column parses as a long; in every other case it
        /// stays null.
        /// </summary>
        public required long? SourceFileId { get; init; }
        public required string FileName { get; init; }
        public required string FileExtension { get; init; }
        public required string UserId { get; init; }

        /// <summary>
        /// This adds nothing to the base display, so the debugger shows only what
        /// LegacyRecord&lt;long&gt; provides.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder);
        }
        /// <summary>
        /// Parser is private and is reached only through ListAsync below, which calls it once per
        /// row of the result set.
        /// </summary>
        private static DocumentVersion Parser(DataReaderParserContext Context)
        {
            var Source = Context.TryParseString(DataReaderKeys.Source, Mandatory: true);
            long? SourceFileId = default;
            // The Source column can hold a file id. For example, "1234" gives SourceFileId 1234
            // and SourcePath NoSource. A non-numeric path leaves SourceFileId null and SourcePath
            // as read.
            if (Source.Parse().AsLong().TryGetValue() is long FileId)
            {
                SourceFileId = FileId;
                Source = DataReaderValues.NoSource;
            }
            return new DocumentVersion()
            {
                Id = Context.TryParseLong(DataReaderKeys.Version),
                ClientId = Context.TryParseString(DataReaderKeys.ClientLEDES, Mandatory: true),
                MatterId = Context.TryParseString(DataReaderKeys.MatterLEDES, Mandatory: true),
                ReferenceCode = Context.TryParseString(DataReaderKeys.Code, Mandatory: true),
                SourceFileId = SourceFileId,
                SourcePath = Source,
                Date = Context.TryParseDateTime(DataReaderKeys.Date, DataReaderValues.DateFormat),
                FileName = Context.TryParseString(DataReaderKeys.FileName, Mandatory: true),
                FileExtension = Context.TryParseString(DataReaderKeys.FileExtension, Mandatory: true),
                UserId = Context.TryParseString(DataReaderKeys.UserLEDES, Mandatory: true)
            };
        }
        /// <summary>
        /// This returns the sequence that LegacyParser.ListAsync builds from SELECT * over Version,
        /// with Parser turning each row into a record. The token is passed straight through.
        /// </summary>
        public static IAsyncEnumerable<DocumentVersion> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            var SQL = "SELECT * FROM Version;";
            return LegacyParser.ListAsync<DocumentVersion>(ConnectionString, ConnectionType, Parser, SQL, Token);
        }
    }
}
