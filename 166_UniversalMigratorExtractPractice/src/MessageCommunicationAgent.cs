/*
 * Turns each cached message into migration packets: a communication record, a link to its matter,
 * and a link to the contact who took part. Items come straight from the injected message cache.
 * Each of the three packets is yielded only when its own include flag is enabled, so one message
 * gives zero to three packets. All three packets reuse one id built from the message id, and the
 * contact's role follows the Sent_By_Contact flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.PracticePanther;
using UniversalMigrator.Storage;
using UniversalMigrator.Common.PracticePanther.Agents;

namespace UniversalMigrator.Extract.PracticePanther.Agents
{
    internal class MessageCommunicationAgent : Agent<MessageJson, Include_Any>
    {
        /// <summary>
        /// Each include flag gates one packet kind in ConvertItemAsync, and each is checked on its
        /// own rather than as a group.
        /// </summary>
        public required Include_Communication   Include_Communication   { protected get; init; }
        public required Include_CommunicationRelatedMatter   Include_CommunicationRelatedMatter   { protected get; init; }
        public required Include_CommunicationParticipatingContact   Include_CommunicationParticipatingContact   { protected get; init; }

        public required MessageCache       Cache    { protected get; init; }
        /// <summary>
        /// The account and contact caches are used here only to resolve the message's Contact_Id
        /// into a participant id.
        /// </summary>
        public required AccountCache       Accounts { protected get; init; }
        public required ContactCache       Contacts { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(MessageJson Input, QueryExtractorInputContext InputContext)
        {
            // A null message id becomes an empty string before aggregation. The fixed part "1"
            // (phone calls use "2") means message ids and phone-call ids are built from different
            // inputs even when the source ids match.
            var id      = new String[] { Input.Id ?? "", "1" }.AggregateId();
            // A message with no matter still reaches the matter-link step, with an empty matter
            // id.
            var matter  = Input.Matter_Id ?? "";
            var contact = GetContactOrAccountId(Accounts, Contacts, Input.Contact_Id);

            var from = CommunicationParticipatingPacketRole.From;
            var to   = CommunicationParticipatingPacketRole.To;

            // Roles start with the contact as From and swap when the firm sent the message. For
            // example, Sent_By_Contact false gives from = To, so the contact is recorded as the
            // recipient.
            if (!Input.Sent_By_Contact)
            {
                (from, to) = (to, from);
            }

            {
                if(FlagOptions.IsEnabled(Include_Communication))
                {
                    // Only the Text type maps to a known kind, and any other type is stored as
                    // Unknown rather than dropped.
                    var kind = Input.Type switch
                    {
                        MessageJsonType.Text => CommunicationPacketKind.TextMessage,
                        _                   => CommunicationPacketKind.Unknown,
                    };
                    var text = Input.Body.Coalesce();

                    // The raw input is serialized into Source so the original message is kept
                    // alongside the mapped fields.
                    yield return new Frame<Storage.CommunicationPacket>
                    {
                        Original =
                        {
                            Id                 = id,
                            Kind               = kind,
                            Subject            = Input.Subject.Coalesce(),
                            Body               = { Text = text },
                            ConversationId     = Input.Conversation_Id.Coalesce(),

                            Date = {
                                From           = Input.Created_At.WithOffset(),
                            },
                        },
                        Source = { Content    = Serialize(Input) },
                    }.WithMeta(Input).Create();
                }
            }

            {
                if(FlagOptions.IsEnabled(Include_CommunicationRelatedMatter))
                {
                    // The link reuses the communication id both as its own id and as the reference
                    // to the communication packet.
                    yield return new Frame<Storage.CommunicationRelatedEntityPacket>
                    {
                        Original =
                        {
                            Id                 = id,
                            Communication      = { Id = id },
                            RelatedTo          = PolymorphicIds.From(matter, MigrationDbContextTables.MatterPacket),
                        },
                    }.CreateIfValid();
                }
            }

            {
                if(FlagOptions.IsEnabled(Include_CommunicationParticipatingContact))
                {
                    // The contact's role is the sender side computed above.
                    yield return new Frame<Storage.CommunicationParticipatingEntityPacket>
                    {
                        Original =
                        {
                            Id                  = id,
                            Communication       = { Id = id },
                            Role                = from,
                            Participant         = { Type = MigrationDbContextTables.ContactPacket, Id = contact },
                        },
                    }.CreateIfValid();
                }
            }
        }

        /// <summary>
        /// Items come straight from the injected cache, and no further query is made here.
        /// </summary>
        protected override IAsyncEnumerable<MessageJson> GetItemsAsync(CancellationToken Token)
        {
            return Cache;
        }
    }
}
