/*
 * Reads the comm_mtr table, which ties email communications to matters, into
 * EmailCommunicationMatterLink records. ListAsync passes the query and Parser to
 * LegacyParser.ListAsync, which calls Parser for each row while the caller enumerates.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TimeMatters.Legacy
{
    /// <summary>
    /// Represents the link between an <see cref="EmailCommunication"/> and
    /// a matter. Backed by the comm_mtr table in the Time Matters database.
    /// </summary>
    record EmailCommunicationMatterLink : LegacyRecord
    {
        public required string CommunicationId { get; init; }

        public required string MatterId { get; init; }

        /// <summary>
        /// Reads the communication id through TmId and the matter id through TmMatterId, with
        /// column names built from EmailCommunicationId constants.
        /// </summary>
        static EmailCommunicationMatterLink Parser(DataReaderParserContext Context)
        {
            return new EmailCommunicationMatterLink
            {
                CommunicationId = Context.TmId($"{EmailCommunicationId.TableName}.{EmailCommunicationId.PrimaryKeyName}"),
                MatterId = Context.TmMatterId($"{EmailCommunicationId.TableName}.{EmailCommunicationId.MatterIdName}")
            };
        }

        public static IAsyncEnumerable<EmailCommunicationMatterLink> ListAsync(System.String ConnectionString, DatabaseConnectionType ConnectionType, System.String Schema, CancellationToken Token = default)
        {
            var SQL = $"SELECT * FROM {Schema}.comm_mtr";

            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
        }

        /// <summary>
        /// Since the record has no Id of its own, it shows the communication and matter ids
        /// together in the Id section of its debugger display.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder)
                .Id.Add(this.CommunicationId, this.MatterId);
        }
    }
}
