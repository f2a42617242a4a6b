/*
 * Converts each legacy date label into a calendar entry category packet, yielding one packet when
 * Include_CalendarEntryCategory is enabled and nothing otherwise. Labels come from the injected
 * DateLabelCache, which GetItemsAsync hands back directly as the async sequence of items to
 * convert.
 */
using System.Collections.Generic;
using System.Text.Json;
using System.Threading;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract;
using UniversalMigrator.Extract.LorraVex;
using UniversalMigrator.Extract.LorraVex.Legacy;
using UniversalMigrator.Extract.LorraVex.Agents;

namespace UniversalMigrator.Extract.LorraVex.Agents
{
    //Platform DateLabel
    internal class DateLabelAgent: Agent<UniversalMigrator.Extract.LorraVex.Legacy.DateLabel, Include_Any>
    {
        public required Include_CalendarEntryCategory Include_CalendarEntryCategory { protected get; init; }
        public required DateLabelCache Cache { protected get; init; }
        protected override async IAsyncEnumerable<object> ConvertItemAsync(UniversalMigrator.Extract.LorraVex.Legacy.DateLabel Input, QueryExtractorInputContext InputContext)
        {
            var Id = Input.Id;
            if (FlagOptions.IsEnabled(Include_CalendarEntryCategory))
            { 
                Frame<CalendarEntryCategoryPacket> DateLabelPacket;
                DateLabelPacket = new Frame<CalendarEntryCategoryPacket>();
                //RawValue: Input.IsActive
                //Converted
                //Previous Values: True, False
                DateLabelPacket.Original.Status = Input.IsActive ? PacketStatus.Active : PacketStatus.Deleted;
                DateLabelPacket.Original.Id = Id;
                //RawValue: Input.Subject
                DateLabelPacket.Original.Subject = Input.Subject;
                DateLabelPacket = AgentExtensions.WithMeta(DateLabelPacket, Input).Create();
                yield return DateLabelPacket;
            }
            else
                yield break;
        }

        /// <summary>
        /// Overrides the base item source; the cache object itself is the sequence, so it decides
        /// which labels reach ConvertItemAsync.
        /// </summary>
        protected override IAsyncEnumerable<UniversalMigrator.Extract.LorraVex.Legacy.DateLabel> GetItemsAsync(CancellationToken Token)
        {
            return Cache;
        }
    }
}
