/*
 * Builds one participation frame for each cached campaign recipient. Each frame records the
 * recipient's contact as a "To" participant of the campaign's communication. The frame id joins
 * the campaign and contact ids. The communication id uses the same fallback as CommunicationAgent,
 * so each recipient points at the frame produced for its campaign.
 */
using System;
using Framework;
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Wix;
using UniversalMigrator.Storage;
using UniversalMigrator.Common.Wix.Agents;
using Resources;

namespace UniversalMigrator.Extract.Wix.Agents;

internal class CommunicationParticipatingContactAgent : Agent<CampaignRecipientJson, Include_Any>
{
    public required Include_CommunicationParticipatingContact Include_CommunicationParticipatingContact { protected get; init; }
    public required CampaignRecipientCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(CampaignRecipientJson Input, QueryExtractorInputContext InputContext)
    {
        {
            // The aggregate id is built from the raw ids, before the string-table fallbacks below
            // are applied.
            var Id = UniversalMigrator.Storage.Frame.AggregateId(Input.CampaignId, Input.ContactId);

            if (Include_CommunicationParticipatingContact.IsEnabled(false))
            {
                var Frame = new Frame<CommunicationParticipatingEntityPacket>();

                Frame.Original.Id = Id;
                Frame.Original.Role = CommunicationParticipatingPacketRole.To;
                // The campaign id and its fallback match the Id that CommunicationAgent sets, so
                // this link resolves to that campaign's communication frame.
                Frame.Original.Communication.Id = Input.CampaignId ?? StringTable.GetString20();
                // The participant type marks the participant id as a reference into the contact
                // packet table.
                Frame.Original.Participant.Type = MigrationDbContextTables.ContactPacket;
                Frame.Original.Participant.Id = Input.ContactId ?? StringTable.GetString20();

                Frame.Source.Content = Serialize(Input);

                var Value = Frame.Create();

                yield return Value;
            }
        }
    }

    protected override IAsyncEnumerable<CampaignRecipientJson> GetItemsAsync(CancellationToken Token)
    {
        // Recipients come straight from the recipient cache, so ConvertItemAsync receives one call
        // per cached entry.
        return Cache;
    }
}
