/*
 * Pushes matter-participant links to the SimpleLaw API, one frame at a time.
 * ActionPlanBuilder_ApplyFilter first narrows the queue to participant types enabled by the two
 * include options. InjectItemAsync then resolves the matter and the participant to their migrated
 * target ids through the Matters, Contacts and Users maps, so those entities must already have
 * been injected. A frame with no stored result id is inserted; otherwise the existing record is
 * updated.
 */
using System;
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage.InMemory;
using UniversalMigrator.Connectivity.SimpleLaw;
using System.Threading.Tasks;
using UniversalMigrator.Storage;
using UniversalMigrator.Common.SimpleLaw.Agents;
using UniversalMigrator.Common.SimpleLaw;

namespace UniversalMigrator.Inject.SimpleLaw.Agents
{
    class MatterParticipantAgent : Agent<UniversalMigrator.Storage.MatterParticipatingEntityPacket, UniversalMigrator.Agents.Include_Any, object>
    {
        /// <summary>
        /// These two include options decide which participant types reach injection; see
        /// ActionPlanBuilder_ApplyFilter.
        /// </summary>
        public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init;  }
        public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }
        /// <summary>
        /// Maps from source packet ids to target ids; the participant's Type picks whether Contacts
        /// or Users is used.
        /// </summary>
        public required Map_Id_To_Result<UniversalMigrator.Storage.MatterPacket, string> Matters { protected get; init; }
        public required Map_Id_To_Result<UniversalMigrator.Storage.ContactPacket, string> Contacts { protected get; init; }
        public required Map_Id_To_Result<UniversalMigrator.Storage.UserPacket, string> Users { protected get; init; }

        protected override IQueryable<UniversalMigrator.Storage.Frame<MatterParticipatingEntityPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<UniversalMigrator.Storage.Frame<MatterParticipatingEntityPacket>> DbSet)
        {
            // Builds the allowed type names, dropping the null left by each disabled option; with
            // both disabled the list is empty and no frame passes.
            var Types = new string?[] { Include_MatterParticipatingUser.IsEnabled() ? MigrationDbContextTables.UserPacket : null,
                                            Include_MatterParticipatingContact.IsEnabled() ? MigrationDbContextTables.ContactPacket : null }.WhereIsNotBlank().ToList();

            // Applies the base filter first, then keeps only frames whose participant Type is in
            // the list.
            return base.ActionPlanBuilder_ApplyFilter(DbSet)
                .Where(x => Types.Contains(x.Final.Participant.Type));
        }
        protected override async Task<object?> InjectItemAsync(UniversalMigrator.Storage.Frame<MatterParticipatingEntityPacket> Input, ConcurrentInjectorAgent9Context Context, ApiClient ApiClient)
        {
            object? ret = null;
            var MatterId = StorageAccess.GetOrThrow(Input, Matters, x => x.Final.Matter.Id, x => x.Final.Matter.Id);
            // Stays empty only for a Type that is neither contact nor user, which the filter above
            // keeps out of the queue.
            var ParticipantId = string.Empty;

            if (Input.Final.Participant.Type == MigrationDbContextTables.ContactPacket)
            {
                ParticipantId = StorageAccess.GetOrThrow(Input, Contacts, x => x.Final.Participant.Id, x => x.Final.Participant.Id);
            }
            else if (Input.Final.Participant.Type == MigrationDbContextTables.UserPacket)
            {
                ParticipantId = StorageAccess.GetOrThrow(Input, Users, x => x.Final.Participant.Id, x => x.Final.Participant.Id);
            }
            
            var Data = new MatterParticipantRequestJson
            {
                MatterId = MatterId,
                ParticipantId = ParticipantId,
                Role = Input.Final.Participant.Role,
            }.WithMeta(Input, UserResults).AsDataReqest();

            // A blank result id means the link has not been created on the target yet.
            if (Input.Result.Id.IsBlank())
            {
                if (ret is null) ret = await ApiClient.MatterParticipant.InsertAsync(Data);
            }
            else
            {
                if (ret is null) ret = await ApiClient.MatterParticipant.UpdateAsync(Input.Result.Id, Data);
            }

            return ret;
        }
    }
}
