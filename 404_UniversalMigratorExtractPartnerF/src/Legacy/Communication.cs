/*
 * Loads communication rows from a legacy database as immutable records via LegacyParser.ListAsync,
 * using the Communication_List query and the private Parser. Parser reads the subject, the
 * conversation id, the received and sent times and a numeric priority code from each row's
 * context, and the debugger display appends Subject.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PartnerForWindows.Legacy
{
    internal record Communication : LegacyRecord<long>
    {
        public required string Subject { get; init; }

        /// <summary>
        /// Nullable because each stored time passes through OldIsNull before it is assigned here or
        /// to Sent_At.
        /// </summary>
        public required DateTime? Received_At { get; init; }

        public required DateTime? Sent_At { get; init; }

        public required string ConversationId { get; init; }

        public required CommunicationPriority Priority { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Subject)
            ;

        /// <summary>
        /// Id is read with TryParseLong here rather than IdLong as in the other records. The
        /// priority code goes through CommunicationPriorities.Parse, so any code outside 0 to 2
        /// becomes Unknown.
        /// </summary>
        private static Communication Parser(DataReaderParserContext Context) => new Communication
        {
            Id = Context.TryParseLong(Fields.Communication.Primary_Key),
            Subject = Context.TryParseString(Fields.Communication.Subject, true),
            Received_At = Context.TryParseDateTime(Fields.Communication.Received_At).OldIsNull(),
            Sent_At = Context.TryParseDateTime(Fields.Communication.Sent_At).OldIsNull(),
            ConversationId = Context.TryParseString(Fields.Communication.ConversationId, true),
            Priority = CommunicationPriorities.Parse(Context.TryParseLong(Fields.Communication.Priority)),
        };

        public static IAsyncEnumerable<Communication> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, System.Threading.CancellationToken Token = default)
            => LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Queries.Communication_List, Token);
    }
}
