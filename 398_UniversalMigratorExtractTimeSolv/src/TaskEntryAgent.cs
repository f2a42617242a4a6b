/*
 * Converts each task entry from the injected query into up to two packets: the task itself and its
 * link to a matter. The two flags are checked separately, so one item may yield both packets,
 * either one or none. Both packets reuse the same id string, taken from the task entry id.
 */
namespace UniversalMigrator.Extract.TimeSolv.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.TimeSolv;
using UniversalMigrator.Extract.TimeSolv;
using UniversalMigrator.Storage;
using System.Runtime.CompilerServices;
using UniversalMigrator.Common.TimeSolv.Agents;

internal class TaskEntryAgent : Agent<TaskEntryJson, Include_Any>
{
   public required Include_TaskEntry Include_TaskEntry { protected get; init; }
   public required Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { protected get; init; }

   public required TaskEntryApiQuery Cache { protected get; init; }

   protected override async IAsyncEnumerable<object> ConvertItemAsync(TaskEntryJson Input, QueryExtractorInputContext InputContext)
   {
      var packet_id = $"{Input.Id}";

      if (FlagOptions.IsEnabled(Include_TaskEntry))
      {
         yield return FrameExtensions.Create<TaskEntryPacket>(AgentHelpers.WithMeta<TaskEntryPacket>(new ()
         {
            Original =
            {
               Id = packet_id,

               Stage = Input.IsCompleted ? TaskEntryPacketStage.Completed : TaskEntryPacketStage.Incomplete,

               Subject = Input.Name.Coalesce(),
               Description = TextMember.FromText(Input.Description),

               Due =
               {
                  At = Input.DueDate,
               },
            },
            Source = { Content = Serialize(Input) },
         }, Input));
      }

      if (FlagOptions.IsEnabled(Include_TaskEntryRelatedMatter))
      {
         // Unlike the task packet, this one carries no serialized source content. Its TaskEntry id
         // equals packet_id, so it points at the task packet built above.
         yield return FrameExtensions.Create<TaskEntryRelatedEntityPacket>(new ()
         {
            Original =
            {
               Id = packet_id,

               TaskEntry = { Id = packet_id },
               RelatedTo = PolymorphicIds.From($"{Input.ProjectId}", MigrationDbContextTables.MatterPacket),
            },
         });
      }
   }

   protected override IAsyncEnumerable<TaskEntryJson> GetItemsAsync(CancellationToken Token) => Cache; 
}
