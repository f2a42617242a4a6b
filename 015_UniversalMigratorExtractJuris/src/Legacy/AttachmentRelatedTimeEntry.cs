/*
 * Reads the rows that pair one attachment with one time entry from the legacy
 * AttachmentRelatedTimeEntry table and turns each row into a record. ListAsync hands its
 * connection details, the SQL text and the private Parser to LegacyParser.ListAsync, which returns
 * an async sequence. Parser maps one row's three columns by name onto the record.
 */
using System.Collections.Generic;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Juris.Legacy
{
    /// <summary>
    /// TimeEntries and Attachments are themselves indepentant objects, which Juris implements an N:M relation for.
    /// </summary>
    internal record AttachmentRelatedTimeEntry : LegacyRecord<long>
    {
        public required long AttachmentId { get; init; }

        public required long TimeEntryId { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder);

        private static AttachmentRelatedTimeEntry Parser(DataReaderParserContext Context) => new AttachmentRelatedTimeEntry
        {
            Id = Context.TryParseLong("Id"),
            AttachmentId = Context.TryParseLong("AttachmentId"),
            TimeEntryId = Context.TryParseLong("TimeEntryId"),
        };

        public static IAsyncEnumerable<AttachmentRelatedTimeEntry> ListAsync(
            string ConnectionString,
            DatabaseConnectionType ConnectionType,
            System.Threading.CancellationToken Token = default)
        {
            // ORDER BY Id makes the rows arrive in ascending Id order. The column names here must
            // match the names Parser asks for.
            var sqlStatement = """
                SELECT Id, AttachmentId, TimeEntryId FROM AttachmentRelatedTimeEntry ORDER BY Id
                """;

            return
                LegacyParser.ListAsync<AttachmentRelatedTimeEntry>(
                    ConnectionString, ConnectionType,
                    Parser,
                    sqlStatement,
                    Token);
        }
    }
}
