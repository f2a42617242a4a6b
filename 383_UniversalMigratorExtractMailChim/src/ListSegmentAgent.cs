/*
 * Turns each MailChimp list segment into a tag packet. GetItemsAsync returns the injected segment
 * query as the item stream, and ConvertItemAsync emits at most one packet per segment, gated by
 * the tag option.
 */
using System.Runtime.CompilerServices;
using App.Text;
using UniversalMigrator.Abstractions;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.MailChimp.Agents;
using UniversalMigrator.Storage;
namespace UniversalMigrator.Extract.MailChimp.Agents;
using MMailChimp = global::MailChimp.Net.Models;

internal class ListSegmentAgent : Agent<MMailChimp.ListSegment, UniversalMigrator.Agents.Include_Any>
{
    public required UniversalMigrator.Agents.Include_Tag Include_Tag { protected get; init; }
    public required ListSegmentApiQuery Cache { protected get; init; }
    /// <summary>
    /// The packet id comes from GetListSegmentId applied to the segment's own id. A null segment
    /// name falls back to a string-table subject.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(MMailChimp.ListSegment Input, QueryExtractorInputContext InputContext)
    {
        string Id = GetListSegmentId(Input.Id);
        {
            if (UniversalMigrator.Agents.FlagOptions.IsEnabled(Include_Tag))
            {
                var Item = new Frame<TagPacket>();
                Item.Original.Id = Id;
                Item.Original.Subject = Input.Name ?? StringTable.GetString30();
                // Creation and update times are copied straight from the segment's CreatedAt and
                // UpdatedAt, unlike the list packet, which sets no timestamps.
                Item.Original.Created.At = Input.CreatedAt;
                Item.Original.Updated.At = Input.UpdatedAt;
                Item.Source.Content = Serialize(Input);
                yield return Item.Create();
            }
        }
    }
    protected override IAsyncEnumerable<MMailChimp.ListSegment> GetItemsAsync(CancellationToken Token)
    {
        // The query object is returned as it stands, and Token is not used in this method.
        return Cache;
    }
}
