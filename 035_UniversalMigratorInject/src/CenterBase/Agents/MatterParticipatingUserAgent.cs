/*
 * Records each matter participant whose participant is a user by setting a user field on the
 * matter's own object instance, not by creating a separate record. The role text chooses which
 * lookup field of the matter definition gets the user id. Both ids come from earlier results maps,
 * and a query filter limits the agent to user participants.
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
    internal class MatterParticipatingUserAgent
        : Agent<MatterParticipatingEntityPacket, string, Include_MatterParticipatingUser> {
        public required Map_Id_To_Result<MatterPacket, string> MatterResults { protected get; init; }
        public required Map_Id_To_Result<UserPacket, string> UserResults { protected get; init; }

        public required MatterDefinitionApiCache MatterModel { protected get; init; }
        protected override async Task<string?> InjectItemAsync(
            Frame<MatterParticipatingEntityPacket> Input,
            ConcurrentInjectorAgent9Context Context
        ) {
            // The type id comes from the matter definition itself, because the write goes to the
            // matter instance and not to a participant object.
            if (ApiClients.BestOrAny([Input]) is ApiClient client
                && MatterModel.ObjectDefinition_TypeId is long tid) {

                // The matter agent and the user agent must have stored their results already,
                // because both ids are read from those maps.
                var mid = StorageAccess.GetOrThrow(
                    Input, MatterResults, x => x.Final.Matter.Id);
                                        
                var uid = StorageAccess.GetOrThrow(
                    Input, UserResults, x => x.Final.Participant.Id);

                // The role is matched by label against the matter's lookup fields that reference
                // users. For example, a role labelled with a field's label selects that field, and
                // when several fields match, only the first one is used.
                var role = 
                    MatterModel.Lookups_Referencing_Users.WhereLabel([Input.Final.Participant.Role]).FirstOrDefault();

                if(role is not null) {

                    // The command holds only the one field-to-user pair, so this call leaves the
                    // matter's other fields out of the write.
                    CommandBuilder command = new() {
                        (role, uid)
                    };
                    
                    // The matter id is passed as the instance id, so this upserts the existing
                    // matter instance.
                    return await client.ObjectInstances.UpsertAsync(
                        tid, mid, command
                    ).DefaultAwait();
                }
                else {
                    // A role with no matching lookup field is an error, not a skip, unlike a
                    // missing client or type id, which returns null.
                    throw new InvalidOperationException(
                        $"Could not find lookup field in '{ProtectedObjectDefinitionNames.Matters
                        }' for participant role '{Input.Final.Participant.Role}' for matter '"
                        );
                }
            }
            return null;
        }
        /// <summary>
        /// Keeps only frames whose participant type is the user table, leaving contact participants
        /// to the contact agent.
        /// </summary>
        protected override IQueryable<Frame<MatterParticipatingEntityPacket>> ActionPlanBuilder_ApplyFilter(
            IQueryable<Frame<MatterParticipatingEntityPacket>> DbSet
        ) => base.ActionPlanBuilder_ApplyFilter(DbSet)
            .Where(x => x.Final.Participant.Type == MigrationDbContextTables.UserPacket);
    }
}
