/*
 * Turns each legacy Matter row into one MatterPacket frame, taking most fields from the cached
 * Name with the same Id. Nothing is yielded when the matter include switch is off.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.SyleTec.Legacy;
using UniversalMigrator.Storage;
using Matter = UniversalMigrator.Extract.SyleTec.Legacy.Matter;

namespace UniversalMigrator.Extract.SyleTec.Agents
{
    internal class MatterAgent : Agent<Matter, Include_Any>
    {
        public required Include_Matter Include_Matter { protected get; init; }
        public required NameCache Names { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(Matter Input, QueryExtractorInputContext InputContext)
        {
            string id = $"{Input.Id}";
            if (Include_Matter.IsEnabled())
            {
                Name iname = Names.ById.TryGetValue(Input.Id);

                Frame<MatterPacket> matter = new();
                // Active only when a cached name exists and is flagged active; a missing name and
                // an inactive one both give Completed.
                matter.Original.Status = iname?.IsActive == true ? PacketStatus.Active : PacketStatus.Completed;
                matter.Original.Id = id;
                // When no cached name matches, reference code, subject and description all fall
                // back to Constants.Unknown instead of null.
                matter.Original.ReferenceCode = iname?.ReferenceCode ?? Constants.Unknown;
                matter.Original.Subject = iname?.Subject ?? Constants.Unknown;
                matter.Original.Description = iname?.Description ?? Constants.Unknown;
                matter.Original.ClientContact.Id = NameId(iname?.ParentNameId);
                // The practice area id comes from the matter row itself, not from the cached name.
                matter.Original.PracticeArea.Id = $"{Input.PracticeAreaId}";

                Frame<MatterPacket> answer = matter.WithMeta(iname!).Create();
                yield return answer;
            }
        }
    }
}
