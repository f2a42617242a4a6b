/*
 * Reads rows of the att table in a Time Matters schema into EmailCommunicationAttachment records,
 * each holding an Id and a name. ListAsync supplies the query and Parser to
 * LegacyParser.ListAsync, which applies Parser to each row as the sequence is enumerated.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TimeMatters.Legacy
{
    /// <summary>
    /// Represents an attachment on an email communication record in the Time Matters database.
    /// Attachments are linked to communications via <see cref="EmailCommunicationAttachmentLink"/>.
    /// </summary>
    record EmailCommunicationAttachment : LegacyRecord<string>
    {
        public required string Name { get; init; }

        /// <summary>
        /// Shows Name in the data section of the debugger display, after the base content.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(this.Name);
        }

        /// <summary>
        /// Reads Id through TmId and Name as a string with null allowed, both by table-qualified
        /// column names.
        /// </summary>
        static EmailCommunicationAttachment Parser(DataReaderParserContext Context)
        {
            return new EmailCommunicationAttachment
            {
                Id = Context.TmId($"{EmailCommunicationId.TableName}.{EmailCommunicationId.PrimaryKeyName}"),
                Name = Context.TryParseString($"{EmailCommunicationAttachmentId.TableName}.{EmailCommunicationAttachmentId.NameName}", AllowNull: true)
            };
        }

        public static IAsyncEnumerable<EmailCommunicationAttachment> ListAsync(System.String ConnectionString, DatabaseConnectionType ConnectionType, System.String Schema, CancellationToken Token = default)
        {
            var SQL = $"SELECT * FROM {Schema}.att";

            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
        }
    }
}
