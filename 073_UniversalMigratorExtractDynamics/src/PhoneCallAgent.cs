/*
 * Turns one phone call record into a communication packet, then walks the call's activity parties
 * and emits a participant packet for each contact or user party. Both kinds of packet are linked
 * by the call's id, which also keys the party lookup. The communication packet depends on its own
 * include flag. The party loop runs whether or not that flag is on, so participant packets can be
 * produced without the call packet.
 */
#pragma warning disable

using System;
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Dynamics;
using UniversalMigrator.Common.Dynamics.Caching;
using UniversalMigrator.Connectivity.Dynamics;
using UniversalMigrator.Connectivity.DynamicsBase;
using UniversalMigrator.Extract.DynamicsBase;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Dynamics.Agents
{
    internal class PhoneCallAgent : Agent<PhoneCallJson, Include_Any>
    {
        /// <summary>
        /// Each include flag is checked separately, so the call packet and the participant packets
        /// can be switched on or off independently.
        /// </summary>
        public required Include_Communication Include_Communication { protected get; init; }
        public required Include_CommunicationParticipatingUser Include_CommunicationParticipatingUser { protected get; init; }
        public required Include_CommunicationParticipatingContact Include_CommunicationParticipatingContact { protected get; init; }
        /// <summary>
        /// Party cache read by phone call id; each entry it returns becomes at most one participant
        /// packet.
        /// </summary>
        public required ActivityPartyCache_ByActivity Parties { protected get; init; }
        public required EntityDefinitionCache Definitions { protected get; init; }

        /// <summary>
        /// Yields packets lazily: the call packet first, when it is enabled, then participant
        /// packets in the order the cache returns the parties.
        /// </summary>
        protected override async IAsyncEnumerable<object> ConvertItemAsync(PhoneCallJson Input, QueryExtractorInputContext InputContext)
        {
            // The id is required because it names the communication packet and is the key for the
            // party lookup.
            String CommunicationId = Input.Id ?? throw new InvalidOperationException();

            if (Include_Communication.IsEnabled())
            {
                String Body_Html = Input.Description.Coalesce();

                // The call is stored with the PhoneCall kind, and its description becomes the HTML
                // body, or an empty string when missing.
                yield return new Frame<CommunicationPacket>()
                {
                    Original =
                    {
                        Id = CommunicationId,
                        Kind = CommunicationPacketKind.PhoneCall,
                        Subject = Input.Subject.Coalesce(),
                        Body =
                        {
                            Html = Body_Html,
                        },
                    },
                    Source =
                    {
                        Content = Serialize(Input),
                        View_Url = GetViewUrl(Input),
                    },
                }.WithMeta(Input).Create();
            }

            // Parties are always enumerated, even when the communication packet itself is
            // disabled.
            foreach (ActivityPartyJson Party in Parties.ByIds[CommunicationId])
            {
                String ParticipantId = Party.Id ?? throw new InvalidOperationException();
                // A missing party id or address aborts the whole phone call rather than skipping
                // that party; the party reference is only required for contact and user parties.
                String Party_Address = Party.Party_Address ?? throw new InvalidOperationException();
                String? Party_Id = Party.Party_Id;

                // When the party type has no mapped table but an address is present, for example a
                // bare address with no linked record, the party is treated as an email-address
                // participant.
                String Party_Type = GetTableType(Party.Party_Type);

                if (Party_Type.IsBlank() && Party_Address.IsNotBlank())
                {
                    Party_Type = MigrationDbContextTables.CommunicationParticipatingEmailAddressPacket;
                }

                // Only the four email roles are mapped; any other role value, such as an organizer
                // or a phone-call recipient, becomes Unknown.
                var Role = ActivityPartyJsonRoles.Parse(Party.Party_Role) switch
                {
                    ActivityPartyJsonRole.Email_From => CommunicationParticipatingPacketRole.From,
                    ActivityPartyJsonRole.Email_To => CommunicationParticipatingPacketRole.To,
                    ActivityPartyJsonRole.Email_CC => CommunicationParticipatingPacketRole.CC,
                    ActivityPartyJsonRole.Email_BCC => CommunicationParticipatingPacketRole.BCC,
                    _ => CommunicationParticipatingPacketRole.Unknown
                };

                // Serialized before the include check, so it runs for every party, including ones
                // that are later not emitted.
                string Source_Content = Serialize(Party);

                // Only party types accepted by the contact or user include produce a packet; other
                // types are skipped.
                if (Include_CommunicationParticipatingContact.Includes_Child(Party_Type) ||
                    Include_CommunicationParticipatingUser.Includes_Child(Party_Type))
                {
                    // Unlike the call packet, this frame carries no view URL or metadata, and goes
                    // through CreateIfValid instead of Create.
                    yield return new Frame<CommunicationParticipatingEntityPacket>()
                    {
                        Original =
                        {
                            Id = ParticipantId,

                            Role = Role,

                            Communication =
                            {
                                Id = CommunicationId,
                            },

                            Participant =
                            {
                                Type = Party_Type,
                                Id = Party_Id ?? throw new InvalidOperationException(),
                            },
                        },
                        Source =
                        {
                            Content = Source_Content,
                        },
                    }.CreateIfValid();
                }
            }
        }
    }
}
