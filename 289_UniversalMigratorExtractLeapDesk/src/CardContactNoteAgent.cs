/*
 * Turns each cached card's comment text into a contact note packet that is parented to a contact.
 * GetItemsAsync supplies the card values from the cache, and ConvertItemAsync maps each card to
 * zero or one note frame.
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

internal class CardContactNoteAgent : Agent<Card, Include_ContactNote>
{
    public required CardDetailsCache CardDetails
    { protected get; init; }

    public required DemotedCardCache_ByCardId DemotedCards
    { protected get; init; }

    protected async override IAsyncEnumerable<object> ConvertItemAsync(Card Input, QueryExtractorInputContext InputContext)
    {
        PacketStatus status = AgentHelpers.GetPacketStatus(Input);
        string recordId = Input.Version?.RecordId ?? "";
        string? cardId = GetCardId(recordId, DemotedCards);
        string parentType = MigrationDbContextTables.ContactPacket;

        // Only the card's Comments field is gathered, and blank text is dropped, so a card yields
        // either no note or a single note.
        List<string> notes = new string[]
        { Input.Comments,
        }.WhereIsNotBlank().ToList();

        // The note's position becomes part of its id, so the note for record "R1" gets the
        // aggregate of "R1" and "0".
        foreach ((int index, string note) in notes.WithIndexes())
        {
            Frame<NotePacket> f1 = new Frame<NotePacket>
            { Original =
                { Status = status,
                    Id = Frame.AggregateId(recordId ?? "", $"{index}"),
                    Description = TextMember.FromText(note),
                    Parent = PolymorphicIds.From(cardId, parentType),
                },
            };

            Frame<NotePacket> f2 = f1.Create();

            yield return f2;
        }
    }

    protected override IAsyncEnumerable<Card> GetItemsAsync(CancellationToken Token)
    {
        // A null cache dictionary gives an empty sequence, so that case produces no notes.
        return CardDetails.Data
            .EmptyIfNull()
            .Select(x => x.Value)
            .ToAsyncEnumerable();
    }
}
