/*
 * Turns each task assignment from the injected query into a packet that links a task entry to the
 * firm user it is assigned to. The packet is emitted only when the Include_TaskEntryAssignedToUser
 * flag is enabled.
 */
namespace UniversalMigrator.Extract.TimeSolv.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.TimeSolv;
using UniversalMigrator.Extract.TimeSolv;
using UniversalMigrator.Storage;
using System.Runtime.CompilerServices;
using UniversalMigrator.Common.TimeSolv.Agents;

internal class TaskEntryAssignedToUserAgent : Agent<TaskEntryAssignmentJson, Include_Any>
{
   public required Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { protected get; init; }

   public required TaskEntryAssignmentApiQuery Cache { protected get; init; }

   protected override async IAsyncEnumerable<object> ConvertItemAsync(TaskEntryAssignmentJson Input, QueryExtractorInputContext InputContext)
   {
      var packet_id = $"{Input.Id}";

      if (FlagOptions.IsEnabled(Include_TaskEntryAssignedToUser))
      {
         yield return FrameExtensions.Create<TaskEntryAssignedToEntityPacket>(AgentHelpers.WithMeta<TaskEntryAssignedToEntityPacket>(new ()
         {
            Original =
            {
               Id = packet_id,

               TaskEntry = { Id = $"{Input.PlanTaskId}" },
               AssignedTo = PolymorphicIds.FromUser($"{Input.FirmUserId}"),
            },
            Source = { Content = Serialize(Input) },
         }, Input));
      }
   }

   protected override IAsyncEnumerable<TaskEntryAssignmentJson> GetItemsAsync(CancellationToken Token) => Cache; 
}
