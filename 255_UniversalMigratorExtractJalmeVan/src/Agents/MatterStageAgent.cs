/*
 * Turns each legacy matter stage into a MatterStagePacket frame holding its id, display order and
 * subject, plus the serialized raw content. Output depends on the Include_MatterStage setting, and
 * only a non-null Create result is yielded.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.JalmeVan.Legacy;
using UniversalMigrator.Storage;

// ReSharper disable RedundantTypeArgumentsOfMethod

namespace UniversalMigrator.Extract.JalmeVan.Agents
{
    /// <summary>
    /// Extracts <see cref="MatterStage"/> as <see cref="MatterStagePacket"/>
    /// </summary>
    internal class MatterStageAgent: Agent<MatterStage, Include_Any>
    {
        public required Include_MatterStage Include_MatterStage { protected get; init; }
        
        protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterStage Input, QueryExtractorInputContext InputContext)
        {
            var MatterStageId = GetMatterStageId(Input.Id);

            if (Include_MatterStage.IsEnabled())
            {
                // Deleted stages are still emitted: IsDeleted true gives PacketStatus.Deleted,
                // false gives Active.
                var MatterStage = new Frame<MatterStagePacket>
                {
                    Original = 
                        {
                            Status               = Input.IsDeleted ? PacketStatus.Deleted : PacketStatus.Active,
                            Id                   = MatterStageId,
                            DisplayOrder         = Input.DisplayOrder,
                            Subject              = Input.Subject
                        },
                    Source = { Content = SerializeToString(Input.Raw_Content) }
                };
                // Create is used here, not CreateIfValid; either way a null result yields nothing.
                if (MatterStage.Create() is { } it)
                {
                    yield return it;
                }
            }
        }
    }
}
