/*
 * Turns each cached matter into rate-class packets, each switched on by its own include flag. A
 * matter's packet id starts as the id of the rate class found by its RateCode. If the matter has
 * any user overrides, the matter id is aggregated onto it, giving the matter its own packet. That
 * own packet, and the participating-user rules under it, are emitted only when this aggregated id
 * differs from the default one. The rules take the regular members and replace each overridden
 * user's rules with those from the override's rate class. The assignment packet always points the
 * matter at whichever packet id was chosen.
 */
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Dravonix.Caching;
using UniversalMigrator.Extract.Dravonix.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Dravonix.Agents;

#region agent

/// <summary>
/// Each matter is read from MatterCache by GetItemsAsync, and ConvertItemAsync can yield zero to
/// many packets for it.
/// </summary>
internal class RateClassAgent_Matter : Agent<Matter, Include_Any>
{
   public required Include_RateClass Include_RateClass { protected get; init; }
   public required Include_RateClassParticipatingUser Include_RateClassParticipatingUser { protected get; init; }
   public required Include_RateClassAssignedToMatter Include_RateClassAssignedToMatter { protected get; init; }
   public required MatterCache MatterCache { protected get; init; }
   /// <summary>
   /// Keyed by matter id; any entry here counts as an override for that matter.
   /// </summary>
   public required RateClassMatterOverrideCache_ByMatterId MatterOverrideCache { protected get; init; }
   public required RateClassCache_ByDisplayNumber RateClassCache { protected get; init; }
   public required RateClassMemberCache_ByRateClassId MemberCache { protected get; init; }
   public required UserCategoryCache UserCategoryCache { protected get; init; }
   public required UserCache_ByUserCategoryDisplayNumber UserCache { protected get; init; }

   protected override async IAsyncEnumerable<object> ConvertItemAsync(Matter Input, QueryExtractorInputContext InputContext)
   {
      // The null-conditional keeps an unknown RateCode from throwing; the interpolated id is then
      // blank.
      string default_RateClassId = $"{RateClassCache.ByIds[Input.RateCode].FirstOrDefault()?.Id}";
      string RateClassPacketId = $"{default_RateClassId}";

      // check override
      if (MatterOverrideCache.ByIds[Input.Id].Any())
         RateClassPacketId = Frame.AggregateId([RateClassPacketId, $"{Input.Id}"]);      

      // if the default RateClass id is the same as the RateClass id of the override,
      //    the packets will have the same id, since their id is the same as the RateClass id
      bool OverridesDefaultRateClass = default_RateClassId != RateClassPacketId;

      // RateClass packet
      if (FlagOptions.IsEnabled(Include_RateClass) && OverridesDefaultRateClass)
      {
         Frame<RateClassPacket> RateClassPacket = new()
         {
            Original =
            {
               Id = RateClassPacketId,
               Subject = RateClassPackets.MatterSubject(),
               ParentRateClass = { Id = default_RateClassId },
            }
         };

         yield return RateClassPacket.CreateIfValid();
      }

      // RateClassParticipatingUser packet
      if (FlagOptions.IsEnabled(Include_RateClassParticipatingUser) && OverridesDefaultRateClass)
      {
         // we need to add the override since they should be read after the rates
         List<RateClassAgentRule> RegularRateMembers = RateClassAgentHelpers.GetRulesForRateClasses(MemberCache, UserCategoryCache, UserCache, Input.Id);
         // Each override removes every rule for its user and then appends that user's rules from
         // the override's rate class, so override data is read after the base rules.
         foreach (var Override in MatterOverrideCache.ByIds[Input.Id])
         {
            // The removal happens even when the override's rate class code does not resolve, so
            // that user ends up with no rules at all.
            RegularRateMembers = RegularRateMembers.Where(x => x.UserId != Override.UserId).ToList();
            long? OverrideRateClassId = RateClassCache.ByIds[Override.RateClassCode].FirstOrDefault()?.Id;
            // Only rules of the override's own user are taken from that rate class; members of
            // other users in it are ignored.
            if (OverrideRateClassId is long ORCId)
            {
               List<RateClassAgentRule> OverrideRateMembers = RateClassAgentHelpers
                  .GetRulesForRateClasses(MemberCache, UserCategoryCache, UserCache, ORCId)
                  .Where(x => x.UserId == Override.UserId)
                  .ToList();

               // insert override, so it is read after base rule data
               RegularRateMembers.AddRange(OverrideRateMembers);
            }
         }

         // deduplicate (because of override structure, might have multiple)
         RegularRateMembers = RateClassAgentHelpers.Deduplicate(RegularRateMembers);

         // generate
         foreach (var item in RateClassAgentHelpers.Generate(RegularRateMembers, RateClassPacketId, TargetTimeZone.Value))
            yield return item;
      }

      // RateClassAssignedTo packet
      if (FlagOptions.IsEnabled(Include_RateClassAssignedToMatter))
      {
         // Unlike the other two packets, this one does not depend on OverridesDefaultRateClass. A
         // matter without overrides is assigned straight to its default rate class id.
         Frame<RateClassAssignedToEntityPacket> RateClassAssignedToPacket = new()
         {
            Original =
            {
               Id = $"{Input.Id}",
               RateClass = { Id = RateClassPacketId },
               AssignedTo = PolymorphicIds.From($"{Input.Id}", MigrationDbContextTables.MatterPacket),
            }
         };

         // Uses Create rather than CreateIfValid, unlike the rate class packet.
         yield return RateClassAssignedToPacket.Create();
      }
   }

   protected override IAsyncEnumerable<Matter> GetItemsAsync(CancellationToken Token)
   {
      // Every matter in the cache is fed to ConvertItemAsync; the token is not used here.
      return MatterCache.SafeValues.ToAsyncEnumerable();
   }
}

#endregion
