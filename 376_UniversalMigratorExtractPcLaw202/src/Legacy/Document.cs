/*
 * Loads the Document table into records. Besides file data, each row carries email header fields
 * and message text. ListAsync pairs a fixed SELECT with the private Parser and hands both to
 * LegacyParser.ListAsync. The debugger display appends the document's relative path to what the
 * base record shows.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PcLaw2021.Legacy
{
    // Table: Document
    internal record Document : LegacyRecord<long>
    {
        public required long MatterId { get; init; }

        public required RecordStatus Status { get; init; }

        /// <summary>
        /// Parser builds this value from two columns, the ZZCreatedDate date and the separate
        /// Created_Time. Updated_At is built the same way from ZZModifiedDate and Modified_Time.
        /// </summary>
        public required DateTime? Created_At { get; init; }

        public required DateTime? Updated_At { get; init; }

        public required long Author { get; init; }

        public required long DocType { get; init; }

        public required string RelativePath { get; init; }

        public required string? Description { get; init; }

        public required string? Comments { get; init; }

        public required string? From { get; init; }

        public required string? To { get; init; }

        public required string? CC { get; init; }

        public required string? BCC { get; init; }

        public required string? RE { get; init; }

        public required string? Message { get; init; }

        /// <summary>
        /// Adds RelativePath after the data the base record already adds, so a document can be
        /// recognised by its path while debugging.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(RelativePath);

        /// <summary>
        /// Id, matter, author and type references are read as longs. Every text column is read with
        /// NormalizeString set, so Parser does all string cleanup for this record here.
        /// </summary>
        private static Document Parser(DataReaderParserContext Context) =>
            new()
            {
                Id = Context.TryParseLong("recnum"),
                MatterId = Context.TryParseLong("Client_Matter_Index"),
                Status = PcLawParser.TryParseRecordStatus(Context, "Record_Status"),
                Created_At = PcLawParser.TryParsePcLawDateTime(Context, "ZZCreatedDate", "Created_Time"),
                Updated_At = PcLawParser.TryParsePcLawDateTime(Context, "ZZModifiedDate", "Modified_Time"),
                Author = Context.TryParseLong("Author"),
                DocType = Context.TryParseLong("Document_Type_Index"),
                RelativePath = ((IEnumerable<string>)Context.TryParseString("Document_Path", NormalizeString: true).SplitNull(StringSplitOptions.RemoveEmptyEntries)).Coalesce()!,
                Description = Context.TryParseString("Description", NormalizeString: true),
                Comments = Context.TryParseString("Comments", NormalizeString: true),
                From = Context.TryParseString("Email_From", NormalizeString: true),
                To = Context.TryParseString("Email_To", NormalizeString: true),
                CC = Context.TryParseString("Email_CC", NormalizeString: true),
                BCC = Context.TryParseString("Email_BCC", NormalizeString: true),
                RE = Context.TryParseString("Email_re", NormalizeString: true),
                Message = Context.TryParseString("Over_Sheet_Text", NormalizeString: true)
            };

        public static IAsyncEnumerable<Document> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            // Parser looks columns up by name, so every column it reads must be listed here.
            // Quoted identifiers keep the exact spelling and casing.
            const string command =
            """
            SELECT
                "recnum",
                "Client_Matter_Index",
                "Record_Status",
                "ZZCreatedDate",
                "Created_Time",
                "ZZModifiedDate",
                "Modified_Time",
                "Author",
                "Document_Type_Index",
                "Document_Path",
                "Description",
                "Comments",
                "Email_From",
                "Email_To",
                "Email_CC",
                "Email_BCC",
                "Email_re",
                "Over_Sheet_Text"
            FROM
                "Document"
            ORDER BY
                "recnum" ASC
            """;
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, command, Token);
        }
    }
}
