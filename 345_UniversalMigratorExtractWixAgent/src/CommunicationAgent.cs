/*
 * Turns cached Wix campaigns into email communication frames. GetItemsAsync hands the campaign
 * cache over as the item source. ConvertItemAsync maps each campaign's id, title and dates onto a
 * CommunicationPacket and stores the whole serialized campaign as the frame's source content.
 */
using Framework;
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Wix;
using UniversalMigrator.Storage;
using UniversalMigrator.Common.Wix.Agents;
using Resources;

namespace UniversalMigrator.Extract.Wix.Agents;

internal class CommunicationAgent : Agent<CampaignJson, Include_Any>
{
    public required Include_Communication Include_Communication { protected get; init; }
    public required CampaignCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(CampaignJson Input, QueryExtractorInputContext InputContext)
    {
        {
            // A campaign without an id falls back to a fixed string-table value, so the frame
            // always gets an id.
            var Id = Input.CampaignId ?? StringTable.GetString20();

            // When this include option is off, the campaign produces nothing and the loop simply
            // yields no frame.
            if (Include_Communication.IsEnabled(false))
            {
                var Frame = new Frame<CommunicationPacket>();

                Frame.Original.Id = Id;
                Frame.Original.Kind = CommunicationPacketKind.Email;
                Frame.Original.Subject = Input.Title ?? StringTable.GetString20();
                // A missing PublishingData gives a null publish date rather than an exception.
                Frame.Original.Date.From = Input.PublishingData?.DatePublished;
                Frame.Original.Created.At = Input.DateCreated;
                Frame.Original.Updated.At = Input.DateUpdated;

                Frame.Source.Content = Serialize(Input);

                var Value = Frame.Create();

                yield return Value;
            }
        }
    }

    protected override IAsyncEnumerable<CampaignJson> GetItemsAsync(CancellationToken Token)
    {
        // The cache is itself an async sequence of campaigns and is returned as is, without
        // filtering.
        return Cache;
    }
}
