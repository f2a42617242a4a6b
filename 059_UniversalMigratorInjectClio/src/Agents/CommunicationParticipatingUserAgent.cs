/*
 * Attaches a migrated user to an already-injected communication as a sender or receiver. For each
 * frame, the communication and participant source ids are translated into their injected ids
 * through the Communications and Users maps. The participant's role decides which list the user
 * goes into. The communication is then updated without caching through any available API client.
 * The action plan filter keeps only frames whose participant is a user.
 */
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Data;
using CYNOVIA.Clio.Http.Operations;
using System.Linq.Expressions;
using System.Text.Json;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;
using UniversalMigratorCommon;

namespace UniversalMigrator.Inject.Clio.Agents
{
    /// <summary>
    /// Inject implementation of Include_CommunicationParticipatingUser Agent
    /// </summary>
    class CommunicationParticipatingUserAgent : Agent<CommunicationParticipatingEntityPacket, CommunicationJson, Include_CommunicationParticipatingUser>
    {
        /// <summary>
        /// Maps a communication packet's source id to the long id the injected communication
        /// received, used to address the update call.
        /// </summary>
        public required Map_Id_To_Result<CommunicationPacket, long> Communications { protected get; init; }

        /// <summary>
        /// Maps a user packet's source id to the injected user's long id, which is sent as the
        /// participant id.
        /// </summary>
        public required Map_Id_To_Result<UserPacket, long> Users { protected get; init; }

        protected override async Task<CommunicationJson> InjectItemAsync
            (Frame<CommunicationParticipatingEntityPacket> Input, ConcurrentInjectorAgent9Context Context)
        {
            CommunicationJson? Result = null;

            List<ContactOrUserRequest> SenderRequests = new List<ContactOrUserRequest>();
            List<ContactOrUserRequest> ReceiverRequests = new List<ContactOrUserRequest>();

            // Both lookups go through StorageAccess.GetOrThrow, so a communication or user with no
            // mapped injected id ends the item before any API call is made.
            long CommunicationId = StorageAccess.GetOrThrow(Input, Communications, x => x.Final.Communication.Id);
            long ParticipantUserId = StorageAccess.GetOrThrow(Input, Users, x => x.Final.Participant.Id);

            // OnBehalfOf and From both put the user among the senders, and any other role value
            // makes the user a receiver.
            switch (Input.Final.Role)
            {
                case CommunicationParticipatingPacketRole.OnBehalfOf:
                case CommunicationParticipatingPacketRole.From:
                    SenderRequests.Add(new AddContactOrUserRequest() { Id = ParticipantUserId, Type = ContactOrUserType.User });
                    break;
                default:
                    ReceiverRequests.Add(new AddContactOrUserRequest() { Id = ParticipantUserId, Type = ContactOrUserType.User });
                    break;
            }

            // Each payload carries exactly one user: one list holds the user and the other list
            // stays empty.
            CommunicationRequest Payload = new CommunicationRequest()
            {
                Senders = SenderRequests,
                Receivers = ReceiverRequests
            };

            CachedApiClient? ApiClient = ApiClients.Any();
            if(ApiClient == null)
                throw new NoValidApiClientException();

            // The update is sent only while the frame has no recorded result id, so a frame that
            // already holds an id is not posted again.
            if(Input.Result.Id.IsBlank() && Result == null)
                Result = await ApiClient.WithoutCaching.Communications.UpdateItem
                    .WithId(CommunicationId)
                    .ByData(Payload)
                    .AsDataOrExceptionAsync();

            return Result;
        }

        protected override IQueryable<Frame<CommunicationParticipatingEntityPacket>> ActionPlanBuilder_ApplyFilter
            (IQueryable<Frame<CommunicationParticipatingEntityPacket>> DbSet)
        {
            IQueryable<Frame<CommunicationParticipatingEntityPacket>> Base = base.ActionPlanBuilder_ApplyFilter(DbSet);

            // Participants of any other packet type are dropped from the plan after the base
            // filter has run.
            return Base.Where(x => x.Final.Participant.Type == MigrationDbContextTables.UserPacket);
        }
    }
}
