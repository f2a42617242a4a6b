/*
 * Turns each cached note-to-deal association into at most one note packet whose parent is a
 * matter, reading the note's fields from the shared note cache. Association records come directly
 * from the deal association cache via GetItemsAsync, and ConvertItemAsync converts each; both
 * caches must already be loaded. Output is gated by the matter-note include flag.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.HubSpot;
using UniversalMigrator.Common.HubSpot.Caching;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.HubSpot.Agents;

/// <summary>
/// HubSpot Note-Deal association => NotePacket
/// Records the relationship between a note and a deal.
/// </summary>
internal class NoteDealAgent : Agent<AssociationValueJson, Include_Any>
{
    public required Include_MatterNote Include_MatterNote { protected get; init; }
    
    public required NoteDealAssociationValueCache Cache { protected get; init; }
    public required NoteDataCache Values { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(AssociationValueJson Input, QueryExtractorInputContext InputContext)
    {
        string NoteId = GetNoteId(Input.FromObjectId);
        string DealId = GetDealId(Input.ToObjectId);
        // The note id, the deal id and the possibly null association definition id together form
        // the packet id.
        string ClientAttorneyId = Frame.AggregateId(NoteId, DealId, Input.AssociationDefinition?.Id);

        if (FlagOptions.IsEnabled(Include_MatterNote))
        {
            // Lookup is by the raw FromObjectId; a missing note leaves null, and the following
            // null-conditional reads keep the timestamps null.
            NoteJson? note = Values.ById.TryGetValue(Input.FromObjectId, null);

            Frame<NotePacket> Container = new();
            Container.Original.Id = ClientAttorneyId;
            Container.Original.Description = TextMember.FromHtml(GetString(note, CustomProperties.Note_Description));
            // The parent is tied explicitly to the matter packet table, keyed by the deal id.
            Container.Original.Parent = PolymorphicIds.From(DealId, MigrationDbContextTables.MatterPacket);
            Container.Original.Created.At = note?.CreatedAt;
            Container.Original.Created.By = PolymorphicIds.FromUser(GetCreatedBy(note));
            Container.Original.Updated.At = note?.UpdatedAt;
            Container.Original.Updated.By = PolymorphicIds.FromUser(GetUpdatedBy(note));
            Container.Source.Content = Serialize(note);

            // An invalid frame yields nothing, so one association produces zero or one packet.
            if (Container.CreateIfValid() is { } Packet)
                yield return Packet;
        }

    }

    protected override IAsyncEnumerable<AssociationValueJson> GetItemsAsync(CancellationToken Token) => Cache;
}
