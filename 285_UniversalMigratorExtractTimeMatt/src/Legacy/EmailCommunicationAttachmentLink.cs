/*
 * Reads the comm_att join table, pairing a communication id with an attachment id, and yields one
 * EmailCommunicationAttachmentLink per row through LegacyParser.ListAsync. The record derives from
 * the non-generic LegacyRecord, so it has no Id of its own and the pair of ids is its whole
 * content.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TimeMatters.Legacy
{
    /// <summary>
    /// Represents a row in the comm_att table of the Time Matters database.
    /// Links an email communication record to an attachment record.
    /// </summary>
    record EmailCommunicationAttachmentLink : LegacyRecord
    {
        public required string CommunicationId { get; init; }

        public required string AttachmentId { get; init; }

        /// <summary>
        /// Both ids are read as plain strings with null allowed, not through the TmId helper used
        /// for the records they point to.
        /// </summary>
        static EmailCommunicationAttachmentLink Parser(DataReaderParserContext Context)
        {
            return new EmailCommunicationAttachmentLink
            {
                CommunicationId = Context.TryParseString($"{EmailCommunicationAttachmentLinkId.TableName}.{EmailCommunicationAttachmentLinkId.CommunicationIdName}", AllowNull: true),
                AttachmentId = Context.TryParseString($"{EmailCommunicationAttachmentLinkId.TableName}.{EmailCommunicationAttachmentLinkId.AttachmentIdName}", AllowNull: true)
            };
        }

        public static IAsyncEnumerable<EmailCommunicationAttachmentLink> ListAsync(System.String ConnectionString, DatabaseConnectionType ConnectionType, System.String Schema, CancellationToken Token = default)
        {
            // Selects all columns, and Parser reads only the two link columns by name.
            var SQL = $"SELECT * FROM {Schema}.comm_att";

            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
        }
    }
}
