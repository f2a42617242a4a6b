/*
 * Turns each text message record into a communication frame, plus frames linking the message to
 * its participant contact and to related contacts and matters. GetItemsAsync supplies records from
 * the injected query, and ConvertItemAsync yields the frames in order: the message, then the
 * participant, then one related frame per link that AllValid returns. All frames share an id
 * aggregated from the type name and the raw record id.
 */
using Framework.Data.Custom;
using JetBrains.Annotations;
using UniversalMigrator.Agents;
using CYNOVIA.FenviRex;
using UniversalMigrator.Common.FenviRex.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.FenviRex.Agents;

[UsedImplicitly]
internal class TextMessageAgent : Agent<TextMessageJson, Include_Any>
{
    public required Include_Communication Include_Communication { protected get; init; }
    public required Include_CommunicationParticipatingContact Include_CommunicationParticipatingContact { protected get; init; }
    public required Include_CommunicationRelatedContact Include_CommunicationRelatedContact { protected get; init; }
    public required Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter { protected get; init; }
    public required TextMessageApiQuery Cache { protected get; init; }

    /// <summary>
    /// Date.From prefers the received time and falls back to the sent time when the message has
    /// none.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(TextMessageJson Input, QueryExtractorInputContext InputContext)
    {
        // Unlike task entries, which use the raw id, this id is aggregated with the type name. The
        // same value is both the communication key and the parent reference in every link frame.
        var Id = Frame.AggregateId(nameof(TextMessageJson), $"{Input.Id}");

        if (Include_Communication.IsEnabled())
            yield return new Frame<CommunicationPacket>
                         {
                             Original =
                             {
                                 Id = Id,
                                 Kind = CommunicationPacketKind.TextMessage,
                                 Body = TextMember.FromText(Input.Text),
                                 Date = { From = Input.ReceivedTimestamp ?? Input.SentTimestamp },
                                 Created = { At = Input.CreatedTimestamp },
                                 Updated = { At = Input.ModifiedTimestamp }
                             },
                             Source =
                             {
                                 Content = Serialize(Input)
                             }
                         }.Create();

        if (Include_CommunicationParticipatingContact.IsEnabled())
        {
            // A single candidate is passed, the participant treated as a contact, and the returned
            // pair fills both Type and Id of the participant.
            var (ParticipantId, ParticipantType) = PolymorphicIds.FirstValidOrBlank([($"{Input.Links?.Participant}", MigrationDbContextTables.ContactPacket)]);

            yield return new Frame<CommunicationParticipatingEntityPacket>
                         {
                             Original =
                             {
                                 Id = Id,
                                 Communication = { Id = Id },
                                 Participant =
                                 {
                                     Type = ParticipantType,
                                     Id = ParticipantId
                                 }
                             }
                         }.CreateIfValid();
        }

        // The participant is offered as a contact and the action as a matter, and the loop visits
        // the pairs AllValid returns.
        foreach (var Link in (PolymorphicIds.AllValid ([($"{Input.Links?.Participant}", MigrationDbContextTables.ContactPacket), ($"{Input.Links?.Action}", MigrationDbContextTables.MatterPacket)])))
        {
            var (LinkId, LinkType) = Link;

            // Skips a link unless the contact or the matter relation include accepts its type.
            if (!(Include_CommunicationRelatedContact.Includes_Child(LinkType) || Include_CommunicationRelatedMatter.Includes_Child(LinkType)))
                continue;

            // The frame id adds the link type to the message id, so a message related to both a
            // contact and a matter gets two distinct related-frame ids.
            yield return new Frame<CommunicationRelatedEntityPacket>
                         {
                             Original =
                             {
                                 Id = Frame.AggregateId(Id, LinkType),
                                 Communication = { Id = Id },
                                 RelatedTo = PolymorphicIds.From(LinkId, LinkType),
                             },
                         }.CreateIfValid();
        }
    }

    /// <summary>
    /// Hands back the injected query unchanged as the stream of records.
    /// </summary>
    protected override IAsyncEnumerable<TextMessageJson> GetItemsAsync(CancellationToken Token)
        => Cache;
}
