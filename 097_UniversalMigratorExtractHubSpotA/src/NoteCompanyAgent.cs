/*
 * Turns each cached note-to-company association into at most one note packet, taking the note's
 * own fields from a separate note cache. GetItemsAsync feeds the association records straight from
 * the association cache and ConvertItemAsync handles them one by one, so both caches must be
 * filled before enumeration starts. The contact-note include flag gates all output.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.HubSpot;
using UniversalMigrator.Common.HubSpot.Caching;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.HubSpot.Agents;

/// <summary>
/// HubSpot Note-Company association => NotePacket
/// Records the relationship between a note and a company.
/// </summary>
internal class NoteCompanyAgent : Agent<AssociationValueJson, Include_Any>
{
    public required Include_ContactNote Include_ContactNote { protected get; init; }

    public required NoteCompanyAssociationValueCache Cache { protected get; init; }
    public required NoteDataCache Values { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(AssociationValueJson Input, QueryExtractorInputContext InputContext)
    {
        string NoteId = GetNoteId(Input.FromObjectId);
        string CompanyId = GetCompanyId(Input.ToObjectId);
        // The packet id combines the note id, the company id and the association definition id,
        // which is null when the record carries no definition.
        string ClientAttorneyId = Frame.AggregateId(NoteId, CompanyId, Input.AssociationDefinition?.Id);

        // With the flag off the ids are still computed, but nothing is yielded.
        if (FlagOptions.IsEnabled(Include_ContactNote))
        {
            // A note absent from the cache gives null instead of throwing, so the packet is still
            // built with null timestamps and whatever the helpers return for a null note.
            NoteJson? note = Values.ById.TryGetValue(Input.FromObjectId, null);

            Frame<NotePacket> Container = new();
            Container.Original.Id = ClientAttorneyId;
            Container.Original.Description = TextMember.FromHtml(GetString(note, CustomProperties.Note_Description));
            Container.Original.Parent = PolymorphicIds.FromContact(CompanyId);
            Container.Original.Created.At = note?.CreatedAt;
            Container.Original.Created.By = PolymorphicIds.FromUser(GetCreatedBy(note));
            Container.Original.Updated.At = note?.UpdatedAt;
            Container.Original.Updated.By = PolymorphicIds.FromUser(GetUpdatedBy(note));
            Container.Source.Content = Serialize(note);

            // CreateIfValid gives null when the frame fails validation, and then this association
            // produces no packet.
            if (Container.CreateIfValid() is { } Packet)
                yield return Packet;
        }
    }

    protected override IAsyncEnumerable<AssociationValueJson> GetItemsAsync(CancellationToken Token) => Cache;
}
