/*
 * Pushes each migrated matter participant who is a user onto its matter in Lawmatics, setting the
 * matter field that fits the participant's role. The filter narrows the planned frames to user
 * participants. The inject step reads the target matter id and the user id from the two result
 * maps, so both maps need entries for the participant's source ids. It then builds one
 * MatterCommand for the role and sends one update per participant.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Storage;
using UniversalMigrator.Connectivity.Lawmatics;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Lawmatics.Agents
{
  class MatterParticipatingUserAgent : Agent<MatterParticipatingEntityPacket, Include_Any, JsonBase>
  {
    public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }
    public required Map_Id_To_Result<MatterPacket, string> MatterResults { protected get; init; }
    public required Map_Id_To_Result<UserPacket, string> UserResults { protected get; init; }

    protected override IQueryable<Frame<MatterParticipatingEntityPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<MatterParticipatingEntityPacket>> DbSet)
    {
      var r0 = base.ActionPlanBuilder_ApplyFilter(DbSet);
      // On top of the base filter, keeps only participants whose type is a user packet.
      return r0.Where(x => x.Final.Participant.Type == MigrationDbContextTables.UserPacket);
    }

    protected async override Task<JsonBase> InjectItemAsync(Frame<MatterParticipatingEntityPacket> Input, ConcurrentInjectorAgent9Context Context, AgentContext AgentContext)
    {
      // Rejects any role other than the five that the branches below handle.
      StorageAccess.AssertIfInvalid(Input, x => x.Final.Participant.Role,
        [CustomFieldDefinitionPacketNames.OriginatingAttorney,
          CustomFieldDefinitionPacketNames.ResponsibleAttorney,
          CustomFieldDefinitionPacketNames.Owner,
          CustomFieldDefinitionPacketNames.SourcedBy,
          CustomFieldDefinitionPacketNames.Assigned
        ]);
      // r1 is the matter id on the target side, and r2 is the user id to set on it.
      var r1 = StorageAccess.GetOrThrow(Input, MatterResults, x => x.Final.Matter.Id);
      var r2 = StorageAccess.GetOrThrow(Input, UserResults, x => x.Final.Participant.Id);

      MatterCommand r3 = null;
      // Each role sets a single field, so the update carries only that field.
      if (Input.Final.Participant.Role == CustomFieldDefinitionPacketNames.ResponsibleAttorney)
        r3 = new() { Lead_Attorney_Id = r2 };
      else if (Input.Final.Participant.Role == CustomFieldDefinitionPacketNames.OriginatingAttorney)
        r3 = new() { Originating_Attorney_Id = r2 };
      else if (Input.Final.Participant.Role == CustomFieldDefinitionPacketNames.Owner)
        r3 = new() { Owned_By_Id = r2 };
      else if (Input.Final.Participant.Role == CustomFieldDefinitionPacketNames.SourcedBy)
        r3 = new() { SalesPerson_Id = r2 };
      else if (Input.Final.Participant.Role == CustomFieldDefinitionPacketNames.Assigned)
      {
        // Assigned staff is a list, so the current matter is fetched to keep its existing
        // assignees.
        var r4 = await AgentContext.ApiClient.Matter.SelectItemAsync(r1).DefaultAwait();
        var r5 = new List<string>();
        r5.Add(r2);
        // Adds the ids already on the matter, or none if the matter or its relationships are
        // missing.
        r5.Add(r4?.Relationships?.Assigned_Staff?.Data.EmptyIfNull().Select(x => x.Id));
        // Distinct drops a repeat: with user 7 and existing assignees [7, 9], the list [7, 7, 9]
        // becomes [7, 9].
        var r6 = r5.Distinct().ToImmutableList();
        r3 = new MatterCommand() { Assigned_Staff_Ids = r6 };
      }
      if (r3 is null)
        throw new InvalidOperationException();
      // The API's reply to the update becomes this item's result.
      var r7 = await AgentContext.ApiClient.Matter.UpdateItemAsync(r1, r3).DefaultAwait();
      return r7;
    }
  }
}
