/*
 * Reads every row of the legacy Version_Entries table into DocumentVersionEntry records through
 * LegacyParser.ListAsync and the private Parser. Unlike the id-keyed legacy records, this type
 * derives from the non-generic LegacyRecord and sets no Id. It keeps the history, document and
 * revision numbers as plain fields.
 */
namespace UniversalMigrator.Extract.Liberate.Legacy
{
    using UniversalMigrator.Storage;
    using UniversalMigrator.Storage.Legacy;
    internal record DocumentVersionEntry(): LegacyRecord
    {
        public required long HistoryId { get; init; }
        public required long DocumentId { get; init; }
        public required long Revision { get; init; }
        public required DateTime Updated_At { get; init; }

        /// <summary>
        /// This adds nothing to the base display.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder);
        }
        /// <summary>
        /// The parser maps the four entry columns by key. None of them is read as a string, so no
        /// Mandatory flag appears here.
        /// </summary>
        private static DocumentVersionEntry Parser(DataReaderParserContext Context) => new DocumentVersionEntry()
        {
            HistoryId = Context.TryParseLong(DataReaderKeys.EntryHistory),
            DocumentId = Context.TryParseLong(DataReaderKeys.EntryDocument),
            Revision = Context.TryParseLong(DataReaderKeys.EntryRevision),
            Updated_At = Context.TryParseDateTime(DataReaderKeys.EntryUpdated)
        };
        /// <summary>
        /// This runs SELECT * over Version_Entries through LegacyParser.ListAsync, handing it
        /// Parser and the token.
        /// </summary>
        public static IAsyncEnumerable<DocumentVersionEntry> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            var SQL = "SELECT * FROM Version_Entries;";
            return LegacyParser.ListAsync<DocumentVersionEntry>(ConnectionString, ConnectionType, Parser, SQL, Token);
        }
    }
}
