/*
 * Reads the Document_Category table into records that hold a status, a reference code and a
 * subject. ListAsync gives LegacyParser.ListAsync a fixed SELECT together with the private Parser
 * to read the rows. The debugger display shows the subject, with the reference code as a postfix.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PcLaw2021.Legacy
{
    // Table: Document_Category
    internal record DocumentCategory : LegacyRecord<long>
    {
        public required RecordStatus Status { get; init; }

        public required string? ReferenceCode { get; init; }

        public required string? Subject { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Subject).Postfix.Add(ReferenceCode);

        /// <summary>
        /// The record Id comes from Document_Category_Index. Both text fields are normalized and
        /// stored in nullable properties, so a row without a code or subject still produces a
        /// record.
        /// </summary>
        private static DocumentCategory Parser(DataReaderParserContext Context) =>
            new()
            {
                Id = Context.TryParseLong("Document_Category_Index"),
                Status = PcLawParser.TryParseRecordStatus(Context, "Record_Status"),
                ReferenceCode = Context.TryParseString("Reference_Code", NormalizeString: true),
                Subject = Context.TryParseString("Subject", NormalizeString: true)
            };

        public static IAsyncEnumerable<DocumentCategory> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            const string command =
            """
            SELECT
                "Document_Category_Index",
                "Record_Status",
                "Reference_Code",
                "Subject"
            FROM
                "Document_Category"
            ORDER BY
                "Document_Category_Index" ASC
            """;
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, command, Token);
        }
    }
}
