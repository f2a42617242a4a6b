/*
 * Emits relationship packets that link a card contact to each distinct person held against that
 * card in the cache. ConvertItemAsync first drops demoted cards and stops when the related-contact
 * include is off. It then picks parent and child roles from the card type and yields one frame per
 * person. GetItemsAsync feeds it every cached card.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeCard;
using UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LeapDesktop.Agents;

internal class CardContactRelationshipAgent : Agent<Card, Include_Any>
{
    public required Include_ContactRelatedContact Include_ContactRelatedContact
    { protected get; init; }

    public required CardDetailsCache CardDetails
    { protected get; init; }

    public required PersonDetailsCache PersonDetails
    { protected get; init; }

    public required DemotedCardCache_ByCardId DemotedCards
    { protected get; init; }

    protected async override IAsyncEnumerable<object> ConvertItemAsync(Card Input, QueryExtractorInputContext InputContext)
    {
        PacketStatus status = AgentHelpers.GetPacketStatus(Input);
        string cardId = Input.Version?.RecordId ?? "";

        // Cards in the demoted lookup produce no relationships at all.
        if (DemotedCards.ById.ContainsKey(cardId))
        { yield break; }

        if (Include_ContactRelatedContact.IsEnabled() == false)
        { yield break; }

        // These roles are the default for any card type that matches neither person nor trust.
        string parentKind = ContactRelatedEntityPacketKind.Employer;
        string childKind = ContactRelatedEntityPacketKind.Employee;

        // A person card links relative to relative. A trust card makes the card the trust and each
        // person a trustee.
        if (CardTypes.PersonText.Equals(Input.Type))
        {
            parentKind = ContactRelatedEntityPacketKind.Relative;
            childKind = ContactRelatedEntityPacketKind.Relative;
        }
        else if (CardTypes.TrustText.Equals(Input.Type))
        {
            parentKind = ContactRelatedEntityPacketKind.Trust;
            childKind = ContactRelatedEntityPacketKind.Trustee;
        }

        // Distinct stops a person listed twice on the same card from producing two frames with the
        // same aggregate id.
        foreach (string personId in CardDetails.PeopleByCardId[cardId].Distinct())
        {
            // The id combines the card id and the person id, so each card–person pair maps to
            // exactly one relationship. The card is always the parent and the person is always the
            // child.
            Frame<ContactRelatedEntityPacket> f1 = new Frame<ContactRelatedEntityPacket>
            { Original =
                { Status = status,
                    Id = Frame.AggregateId(cardId ?? "", personId ?? ""),
                    Parent =
                    { Type = MigrationDbContextTables.ContactPacket,
                        Id = GetCardId(cardId),
                        Role = parentKind,
                    },
                    Child =
                    { Type = MigrationDbContextTables.ContactPacket,
                        Id = GetPersonId(personId),
                        Role = childKind,
                    },
                },
            };

            Frame<ContactRelatedEntityPacket> f2 = f1.Create();

            yield return f2;
        }
    }

    protected override IAsyncEnumerable<Card> GetItemsAsync(CancellationToken Token)
    {
        // A null cache dictionary yields no cards, and so no relationships.
        return CardDetails.Data
            .EmptyIfNull()
            .Select(x => x.Value)
            .ToAsyncEnumerable();
    }
}
