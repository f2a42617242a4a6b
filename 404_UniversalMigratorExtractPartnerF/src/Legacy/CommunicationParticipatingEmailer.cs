/*
 * Loads participating emailer rows from a legacy database as immutable records via
 * LegacyParser.ListAsync with the Communication_Participating_Emailer_List query. Parser reads the
 * address, the sent-on-behalf-of address, the ItemId and a numeric emailer type code, which
 * EmailerTypes.Parse turns into From, To, Cc, Bcc or Unknown.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PartnerForWindows.Legacy
{
    internal record CommunicationParticipatingEmailer : LegacyRecord<long>
    {
        public required string EmailAddress { get; init; }

        public required string SentOnBehalfOfEmailAddress { get; init; }

        public required EmailerType EmailerType { get; init; }

        public required long ItemId { get; init; }

        /// <summary>
        /// Adds the emailer type as the type part, the address as the data part and ItemId under
        /// the label item as a postfix expression.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder)
            .Type.Add(EmailerType)
            .Data.Add(EmailAddress)
            .Postfix.AddExpression(ItemId, "item")
            ;

        /// <summary>
        /// The initializer sets fields in a different order from the property declarations, but
        /// each assignment is independent, so reordering them changes nothing.
        /// </summary>
        private static CommunicationParticipatingEmailer Parser(DataReaderParserContext Context) => new CommunicationParticipatingEmailer
        {
            Id = Context.IdLong(Fields.Communication_Participating_Emailer.Primary_Key),
            EmailAddress = Context.TryParseString(Fields.Communication_Participating_Emailer.EmailAddress, true),
            ItemId = Context.TryParseLong(Fields.Communication_Participating_Emailer.ItemId),
            EmailerType = EmailerTypes.Parse(Context.TryParseLong(Fields.Communication_Participating_Emailer.EmailerType)),
            SentOnBehalfOfEmailAddress = Context.TryParseString(Fields.Communication_Participating_Emailer.SentOnBehalfOfEmailAddress, true),
        };

        public static IAsyncEnumerable<CommunicationParticipatingEmailer> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, System.Threading.CancellationToken Token = default)
            => LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Queries.Communication_Participating_Emailer_List, Token);
    }
}
