/*
 * Links migrated users to migrated matters by creating relationships through the default API
 * client, with the relationship type taken from each participant's role. InjectItemAsync acts only
 * when a client exists and the frame's Result.Id is blank. It maps the role, looks up the user and
 * matter ids in the maps of earlier results, resolves the relationship type id from the cache,
 * then posts the relationship. ActionPlanBuilder_ApplyFilter narrows the base query to frames
 * whose participant is a user.
 */
using CYNOVIA.FenviRex;

using UniversalMigrator.Agents;
using UniversalMigrator.Common.FenviRex;
using UniversalMigrator.Common.FenviRex.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace UniversalMigrator.Inject.FenviRex.Agents
{
    internal class MatterParticipatingUserAgent
      : Agent
      <
        MatterParticipatingEntityPacket, string,
        RelationshipJson, Include_Any
      >
    {
        public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }

        public required Map_Id_To_Result <UserPacket, long> Users { protected get; init; }
        public required Map_Id_To_Result <MatterPacket, long> Matters { protected get; init; }
        public required NameToRelationshipTypeApiCache RelationshipTypes { protected get; init; }

        protected override async Task <RelationshipJson> InjectItemAsync(Frame <MatterParticipatingEntityPacket> Input, ConcurrentInjectorAgent9Context Context)
        {
            // Stays null when there is no default client or Result.Id is already filled, so such
            // frames return null and nothing is posted.
            RelationshipJson? Output = null;

            var Client = ApiClients.DefaultClient;

            if (Client is not null && Input.Result.Id.IsBlank())
            {
                var Final_Role = Input.Final.Participant.Role;
                // A role whose text equals the ResponsibleAttorney name is swapped for
                // ResponsibleLawyer before the safe-name step, so it is looked up in the cache
                // under that role.
                if (Final_Role.AsText().Equals(CustomFieldDefinitionPacketNames.ResponsibleAttorney))
                    Final_Role = MatterRoles.ResponsibleLawyer;

                var Final_Role_Safe = ParticipantType_SafeNameOrDefault(Final_Role);

                // The frame's own participant and matter ids are the keys into the maps of earlier
                // results, which give the target-side numeric ids.
                var Final_User_Id = StorageAccess.GetOrThrow(Input, Users, x => x.Final.Participant.Id, x => x.Final.Participant.Id);
                var Final_Matter_Id = StorageAccess.GetOrThrow(Input, Matters, x => x.Final.Matter.Id, x => x.Final.Matter.Id);

                // The cache is keyed by the safe role name; on a miss the lambda hands InvalidEnum
                // the role and all known keys, and ?.Id yields null if the lookup returns null.
                var Final_RelationshipType_Id = RelationshipTypes
                  .ById
                  .GetIfPresentOrThrow(Final_Role_Safe, _ => StorageAccess.InvalidEnum(Input, Final_Role_Safe, x => x.Final.Participant.Role, RelationshipTypes.ById.Keys))
                  ?.Id;

                Output = await Client
                  .Relationship
                  .AddAsync(
                    new()
                    {
                        Contact_Id = Final_User_Id,
                        Matter_Id = Final_Matter_Id,
                        RelationshipType_Id = Final_RelationshipType_Id
                    }
                  )
                  .DefaultAwait();
            }

            return Output;
        }

        protected override IQueryable <Frame<MatterParticipatingEntityPacket>> ActionPlanBuilder_ApplyFilter(IQueryable <Frame<MatterParticipatingEntityPacket>> DbSet)
        {
            var Output = base.ActionPlanBuilder_ApplyFilter(DbSet);
            // The lambda below must be built with this same ParameterExpression object that its
            // property chain uses, or the expression will not bind; it compares
            // Final.Participant.Type with the static MigrationDbContextTables.UserPacket.
            var x = Expression.Parameter(typeof(Frame<MatterParticipatingEntityPacket>));

            // ---------         Human Participants Only        ---------
            var Filter_Expression =
              Expression.Lambda<Func<Frame<MatterParticipatingEntityPacket>, bool>>
              (
                Expression.Equal
                (
                  Expression.Property(Expression.Property(Expression.Property(x, nameof(Frame<>.Final)), nameof(MatterParticipatingEntityPacket.Participant)), nameof(PolymorphicId.Type)),
                    
                  Expression.Property(null, typeof(MigrationDbContextTables), nameof(MigrationDbContextTables.UserPacket))
                ),

                x
              );

            // Where adds this test on top of whatever the base filter already applied, keeping it
            // translatable by the query provider.
            Output = Output.Where(Filter_Expression);
            return Output;
        }
    };
}
