/*
 * Turns each cached email message into up to two packets: a communication packet when
 * Include_Communication is enabled, and a link to the message's related parent when
 * Include_CommunicationRelatedMatter accepts the resolved table. The two checks are independent,
 * so a message may yield zero, one or two packets, and both carry the message Id.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Advologix.Agents;
using UniversalMigrator.Connectivity.Advologix;
using UniversalMigrator.Connectivity.Advologix.Json;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Advologix.Agents;

internal class CommunicationAgent : Agent<EmailMessageJson, Include_Any> {

    public required Include_Communication Include_Communication { protected get; init; }
    public required Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter { protected get; init; }
    public required EmailMessageApiQuery Cache { protected get; init; }
    public required TableNameResolver TableNames { protected get; init; }


    protected override async IAsyncEnumerable<object> ConvertItemAsync(EmailMessageJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient) {

        // The Id is checked before either include, so a message without one throws even when both
        // packets would be skipped.
        var id = Input.Id ?? throw new InvalidOperationException("Id is null");

        // With this include off, the related-entity link below can still be emitted for the same
        // message.
        if (Include_Communication.IsEnabled()) {

            var packetStatus = GetPacketStatus(Input);

            var content = Serialize(Input);
            var htmlBody = Input.HtmlBody.Coalesce();
            var textBody = Input.TextBody.Coalesce();

            var item = new Frame<CommunicationPacket>();

            item.Original.Status = packetStatus;
            item.Original.Id = id;

            item.Original.Kind = CommunicationPacketKind.Email;
            item.Original.Subject = Input.Subject.Coalesce();
            item.Original.Body.Html = htmlBody;
            item.Original.Body.Text = textBody;
            // The thread identifier groups messages into a conversation, and the message
            // identifier marks this item within it.
            item.Original.ConversationId = Input.ThreadIdentifier.Coalesce();
            item.Original.ConversationItemId = Input.MessageIdentifier.Coalesce();
            item.Original.Date.From = Input.MessageDate;

            item.Source.Content = content;

            yield return item
                .WithMeta(Input)
                .Create();

        }

        // Parent resolution runs regardless of the first branch, mapping RelatedToId to a table
        // name and id.
        var (right_Id, right_TableName) = TableNames
            .GetParent([Input.RelatedToId]);

        // Includes_Child decides per resolved table name, so unrelated parent types produce no
        // link.
        if (Include_CommunicationRelatedMatter.Includes_Child(right_TableName)) {

            var item = new Frame<CommunicationRelatedEntityPacket>();

            item.Original.Id = id;
            // The link reuses the message id both as its own id and as the communication
            // reference, giving at most one link per message.
            item.Original.Communication.Id = id;
            item.Original.RelatedTo = PolymorphicIds.From(right_Id, right_TableName);

            // Unlike the communication packet, the link carries no status, metadata or serialized
            // source.
            yield return item.Create();

        }

    }

    protected override IAsyncEnumerable<EmailMessageJson> GetItemsAsync(CancellationToken Token)
        => Cache;

}
