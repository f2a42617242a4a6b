/*
 * Writes each matter participant whose participant is a contact to the platform as its own object
 * instance, linking the contact, the matter and the role. The matter and contact ids come from
 * earlier results maps, and a query filter limits the agent to contact participants.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Lookups;
using UniversalMigrator.Connectivity.CenterBase;
using UniversalMigrator.Security.Principals;
using UniversalMigrator.Storage;

using UniversalMigrator.Storage.InMemory;
using UniversalMigrator.Common.CenterBase;

namespace UniversalMigrator.Inject.CenterBase.Agents {
    internal class MatterParticipatingContactAgent
        : Agent<MatterParticipatingEntityPacket, string, Include_MatterParticipatingContact> {
        public required Map_Id_To_Result<MatterPacket, string> MatterResults { protected get; init; }
        public required Map_Id_To_Result<ContactPacket, string> ContactResults { protected get; init; }

        public required MatterParticipatingContactDefinitionApiCache Model { protected get; init; }
        protected override async Task<string?> InjectItemAsync(
            Frame<MatterParticipatingEntityPacket> Input,
            ConcurrentInjectorAgent9Context Context
        ) {
            // Both a client and the definition's type id are needed to write anything. If either
            // is missing, the item is skipped with a null result instead of an error.
            if (ApiClients.BestOrAny([Input]) is ApiClient client
                && Model.ObjectDefinition_TypeId is long tid) {

                // The source ids are turned into platform ids through the results of the matter
                // and contact agents, so those agents must have injected their items first.
                var mid = StorageAccess.GetOrThrow(
                    Input, MatterResults, x => x.Final.Matter.Id);
                        
                var cid = StorageAccess.GetOrThrow(
                    Input, ContactResults, x => x.Final.Participant.Id);

                // The role is stored as its raw text, with no lookup against the definition.
                string role = Input.Final.Participant.Role;

                // Each field id comes from the participating-contact definition, and the three
                // values fill the contact, matter and role fields. WithMeta then adds the
                // definition's metadata for this input frame.
                var command = new CommandBuilder {                        
                    { Model.Field_Contact, cid },
                    { Model.Field_Matter, mid },
                    { Model.Field_Role, role }                        
                }.WithMeta(Model, Input);

                // The instance is keyed by this frame's own result id, so the upsert targets the
                // same instance on each run of the same frame.
                return await client.ObjectInstances.UpsertAsync(
                     tid, Input.Result.Id, command
                 ).DefaultAwait();
            }
            return null;
        }
        /// <summary>
        /// Keeps only frames whose participant type is the contact table, leaving user participants
        /// to the user agent.
        /// </summary>
        protected override IQueryable<Frame<MatterParticipatingEntityPacket>> ActionPlanBuilder_ApplyFilter(
            IQueryable<Frame<MatterParticipatingEntityPacket>> DbSet
        ) => base.ActionPlanBuilder_ApplyFilter(DbSet)
            .Where(x => x.Final.Participant.Type == MigrationDbContextTables.ContactPacket);
    }
}
