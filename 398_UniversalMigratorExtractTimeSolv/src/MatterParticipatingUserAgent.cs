/*
 * Turns each project assignment read from the injected query into at most one packet that links a
 * project, as matter, to a firm user, as participant. The query object itself is the item source.
 * Each item is converted only while the Include_MatterParticipatingUser flag is enabled; otherwise
 * that item yields nothing.
 */
namespace UniversalMigrator.Extract.TimeSolv.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.TimeSolv;
using UniversalMigrator.Extract.TimeSolv;
using UniversalMigrator.Storage;
using System.Runtime.CompilerServices;
using UniversalMigrator.Common.TimeSolv.Agents;

internal class MatterParticipatingUserAgent : Agent<ProjectAssignmentJson, Include_Any>
{
   public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }

   public required ProjectAssignmentApiQuery Cache { protected get; init; }

   protected override async IAsyncEnumerable<object> ConvertItemAsync(ProjectAssignmentJson Input, QueryExtractorInputContext InputContext)
   {
      // The id joins the assignment id with the meta query attribute id through Frame.AggregateId,
      // unlike the plain id strings used by the task agents.
      var packet_id = Frame.AggregateId($"{Input.Id}", MatterParticipatingUserAgent_MetaQueryAttribute.Id);

      if (FlagOptions.IsEnabled(Include_MatterParticipatingUser))
      {
         yield return FrameExtensions.Create<MatterParticipatingEntityPacket>(new ()
         {
            Original =
            {
               Id = packet_id,

               Matter = { Id = $"{Input.ProjectId}" },
               Participant = { Type = MigrationDbContextTables.UserPacket, Id = $"{Input.FirmUserId}" },
            },
            Source = { Content = Serialize(Input) },
         });
      }
   }

   protected override IAsyncEnumerable<ProjectAssignmentJson> GetItemsAsync(CancellationToken Token) => Cache; 
}
