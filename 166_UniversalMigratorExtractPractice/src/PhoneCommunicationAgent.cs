/*
 * Turns each cached phone call into migration packets: the call itself, a link to its matter, one
 * participant link per assigned user, and one for the account or contact. Each group is gated by
 * its own include flag. The call direction decides the roles: users always take the `from` value
 * and the contact the `to` value, and an inbound call swaps those two values. All packets
 * reference one call id built from the source id.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.PracticePanther;
using UniversalMigrator.Storage;
using UniversalMigrator.Common.PracticePanther.Agents;

namespace UniversalMigrator.Extract.PracticePanther.Agents
{
    internal class PhoneCommunicationAgent : Agent<PhoneCommunicationJson, Include_Any>
    {
        /// <summary>
        /// There are four independent flags; the user flag may yield many packets, and the others
        /// yield one each.
        /// </summary>
        public required Include_Communication   Include_Communication   { protected get; init; }
        public required Include_CommunicationRelatedMatter   Include_CommunicationRelatedMatter   { protected get; init; }
        public required Include_CommunicationParticipatingUser   Include_CommunicationParticipatingUser   { protected get; init; }
        public required Include_CommunicationParticipatingContact   Include_CommunicationParticipatingContact   { protected get; init; }

        public required PhoneCommunicationCache       Cache    { protected get; init; }
        public required AccountCache       Accounts { protected get; init; }
        /// <summary>
        /// The account and contact caches are used here only to resolve Account_Ref into a
        /// participant id.
        /// </summary>
        public required ContactCache       Contacts { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(PhoneCommunicationJson Input, QueryExtractorInputContext InputContext)
        {
            // A null id becomes empty. The fixed part "2" differs from the "1" used for messages,
            // so call ids and message ids come from different inputs even when the source ids
            // match.
            var phoneCallId = new String[] { Input.Id ?? "", "2" }.AggregateId();
            // A missing Matter_Ref, or a Matter_Ref with a null Id, gives an empty matter id.
            var matter      = Input.Matter_Ref?.Id ?? "";
            var contact     = GetAccountOrContactId(Accounts, Contacts, Input.Account_Ref?.Id);

            var from = CommunicationParticipatingPacketRole.From;
            var to   = CommunicationParticipatingPacketRole.To;

            // For example, an inbound call gives from = To and to = From, so assigned users are
            // recorded as recipients and the contact as the sender. Any other direction leaves
            // users as From and the contact as To.
            if (Input.Call_Direction == PhoneCommunicationDirection.Inbound)
            {
                (from, to) = (to, from);
            }

            {
                if(FlagOptions.IsEnabled(Include_Communication))
                {
                    var notes    = Input.Notes.Coalesce();

                    // The call date is used as it is, unlike messages, whose Created_At goes
                    // through WithOffset.
                    yield return new Frame<Storage.CommunicationPacket>
                    {
                        Original =
                        {
                            Id                 = phoneCallId,
                            Kind               = CommunicationPacketKind.PhoneCall,
                            Subject            = Input.Subject.Coalesce(),
                            Body               = { Text = notes },

                            Date = {
                                From           = Input.Date,
                            },
                        },
                        Source = { Content     = Serialize(Input) },
                    }.WithMeta(Input).Create();
                }
            }

            {
                if(FlagOptions.IsEnabled(Include_CommunicationRelatedMatter))
                {
                    yield return new Frame<Storage.CommunicationRelatedEntityPacket>
                    {
                        Original =
                        {
                            Id                 = phoneCallId,
                            Communication      = { Id = phoneCallId },
                            RelatedTo          = PolymorphicIds.From(matter, MigrationDbContextTables.MatterPacket),
                        },
                    }.CreateIfValid();
                }
            }

            {
                if(FlagOptions.IsEnabled(Include_CommunicationParticipatingUser))
                {

                    // A null user list yields no packets. Distinct drops repeated user ids so each
                    // user gets one packet, and its id combines the call id with the user id,
                    // which keeps it unique within the call. For example, users [a, a, b] give two
                    // packets.
                    foreach (var user in Input.Assigned_To_Users.EmptyIfNull().Select(x => x.Id).Distinct())
                    {
                        yield return new Frame<Storage.CommunicationParticipatingEntityPacket>
                        {
                            Original =
                            {
                                Id            = new String[] { phoneCallId, user }.AggregateId(),
                                Role          = from,
                                Communication = { Id = phoneCallId },
                                Participant   = { Type = MigrationDbContextTables.UserPacket, Id = user },
                            },
                        }.Create();
                    }
                }
            }

            {
                if(FlagOptions.IsEnabled(Include_CommunicationParticipatingContact))
                {
                    // Unlike the user participants, the contact link takes the bare call id, since
                    // only one contact packet is made per call.
                    yield return new Frame<Storage.CommunicationParticipatingEntityPacket>
                    {
                        Original =
                        {
                            Id                  = phoneCallId,
                            Role                = to,
                            Communication       = { Id = phoneCallId },
                            Participant         = { Type = MigrationDbContextTables.ContactPacket, Id = contact },
                        },
                    }.CreateIfValid();
                }
            }
        }

        /// <summary>
        /// Items come straight from the injected phone-call cache rather than from a fresh query.
        /// </summary>
        protected override IAsyncEnumerable<PhoneCommunicationJson> GetItemsAsync(CancellationToken Token)
        {
            return Cache;
        }
    }
}
