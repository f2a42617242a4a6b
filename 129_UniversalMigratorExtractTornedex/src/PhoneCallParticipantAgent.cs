/*
 * Converts each activity-party record of a phone call into at most one link packet. A
 * participating-entity packet is built when the contact or user include setting accepts the
 * party's table type; otherwise a related-entity packet is built when the related-matter setting
 * accepts it. Missing ids and addresses fall back to Constants.None before any packet is built.
 * The node walker override narrows the query before any record reaches the conversion.
 */
using System.Net.Http;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Tornedex;
using UniversalMigrator.Connectivity.DynamicsBase;
using UniversalMigrator.Extract.DynamicsBase;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Tornedex.Agents
{
    class PhoneCallParticipantAgent : QueryAgent<ActivityPartyJson, Include_Any>
    {
        public required Include_CommunicationParticipatingUser Include_CommunicationParticipatingUser { protected get; init; }
        public required Include_CommunicationParticipatingContact Include_CommunicationParticipatingContact { protected get; init; }
        public required Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(ActivityPartyJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
        {
            String communicationParticipatingId = Input.Id ?? Constants.None;
            String communicationId = Input.Activity_Id ?? Constants.None;
            String participantEmailAddress = Input.Party_Address ?? Constants.None;
            String participantId = Input.Party_Id ?? Constants.None;
            // The resolved type may be null or blank, and it drives every include check below.
            String? participantType = GetTableType(Input.Party_Type);
            // Prefers the internal party name, then the external one, skipping blank values.
            String participantName = new[] { Input.Party_Name, Input.Party_Name_External }.WhereIsNotBlank().Coalesce();

            // && binds tighter than ||, so a deleted party is always reclassified as an
            // email-address participant. A party that is not deleted is reclassified only when its
            // type is blank but its address is not.
            if (Input.Party_IsDeleted == true || participantType.IsBlank() && participantEmailAddress.IsNotBlank())
                participantType = MigrationDbContextTables.CommunicationParticipatingEmailAddressPacket;

            ActivityPartyJsonRole participantRoleCode = ActivityPartyJsonRoles.Parse(Input.Party_Role);
            // Only the four email role codes map to named roles; any other parsed role becomes
            // Unknown.
            CommunicationParticipatingPacketRole participantRole = participantRoleCode switch
            {
                ActivityPartyJsonRole.Email_From => CommunicationParticipatingPacketRole.From,
                ActivityPartyJsonRole.Email_To => CommunicationParticipatingPacketRole.To,
                ActivityPartyJsonRole.Email_CC => CommunicationParticipatingPacketRole.CC,
                ActivityPartyJsonRole.Email_BCC => CommunicationParticipatingPacketRole.BCC,
                _ => CommunicationParticipatingPacketRole.Unknown,
            };

            // Serialized once and shared by whichever branch below builds a packet.
            var source = Serialize(Input);
            string viewUrl = GetViewUrl(Input);

            // Explicitly participating
            if (Include_CommunicationParticipatingContact.Includes_Child(participantType)
                || Include_CommunicationParticipatingUser.Includes_Child(participantType))
            {
                // Contact and user settings are checked before related-matter, so a type accepted
                // by both is emitted only as a participant. CreateIfValid decides the value that
                // is yielded.
                Frame<CommunicationParticipatingEntityPacket>? packet = new Frame<CommunicationParticipatingEntityPacket>()
                {
                    Original =
                    {
                        Id = communicationParticipatingId,
                        Role = participantRole,
                        Communication = { Id = communicationId },
                        Participant =
                        {
                            Type = participantType,
                            Id = participantId,
                        }
                    },
                    Source =
                    {
                        Content = source,
                        View_Url = viewUrl
                    }
                }
                .CreateIfValid();

                yield return packet;
            }
            // Related
            else if (Include_CommunicationRelatedMatter.Includes_Child(participantType))
            {
                // Participant id and type are combined into one polymorphic reference. When none
                // of the three settings accepts the type, nothing is yielded for this record.
                Frame<CommunicationRelatedEntityPacket>? packet = new Frame<CommunicationRelatedEntityPacket>()
                {
                    Original =
                    {
                        Id = communicationParticipatingId,
                        Communication = { Id = communicationId },
                        RelatedTo = PolymorphicIds.From(participantId, participantType),
                    },
                    Source =
                    {
                        Content = source,
                        View_Url = viewUrl
                    }
                }
                .CreateIfValid();

                yield return packet;
            }
        }

        /// <summary>
        /// Passes the ActivityId_PointsToPhoneCall query as the Where filter, so only parties whose
        /// activity id matches it are walked.
        /// </summary>
        protected override Task<ConcurrentNodeWalker<ActivityPartyJson>> GetNodeWalkerAsync(ApiClient ApiClient, TableEndpointBase<ActivityPartyJson> Endpoint, CancellationToken Token)
        {
            return Endpoint.GetNodeWalkerAsync(new QueryArgs
            {
                Where = EndpointQueries.ActivityId_PointsToPhoneCall(),
            }, Token);
        }
    }
}
