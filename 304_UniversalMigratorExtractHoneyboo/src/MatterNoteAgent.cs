/*
 * Turns each cached matter note into a note frame whose parent is its matter and whose creator is
 * a contact. A frame is yielded only when the matter-note include flag is enabled. The notes are
 * read straight from the injected query cache.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Honeybook;
using UniversalMigrator.Common.Honeybook.Caching;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Honeybook.Agents;

internal class MatterNoteAgent : Agent<MatterNoteJson, Include_Any>
{
    public required Include_MatterNote Include_MatterNote { protected get; init; }

    public required MatterNoteApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterNoteJson Input, QueryExtractorInputContext InputContext)
    {
        // The frame id is built from both the matter id and the note's own id, not from the note
        // id alone.
        string id = Frame.AggregateId(Input.Matter_Id, Input.Id);

        // When this flag is off, the iterator ends without yielding, so the input note produces no
        // output.
        if (FlagOptions.IsEnabled(Include_MatterNote))
        {
            (string creatorId, string creatorType) =
                PolymorphicIds.FirstValidOrBlank(
                [
                    (Input.Creator?.Id ?? Defaults.String, MigrationDbContextTables.ContactPacket)
                ]);

            Frame<NotePacket> frame = new()
            {
                Original =
                {
                    Id          = id,
                    Subject     = Input.Title ?? Defaults.String,
                    Description = TextMember.FromHtml(Input.Text),
                    Parent      = PolymorphicIds.From(Input.Matter_Id ?? Defaults.String, MigrationDbContextTables.MatterPacket),
                    Created     =
                    {
                        At = Input.Created_At,
                        By = PolymorphicIds.From(creatorId, creatorType)
                    },
                    Updated =
                    {
                        At = Input.Updated_At,
                    },
                },
                Source =
                {
                    Content  = Serialize(Input),
                    View_Url = GetViewUrl(Input)
                }
            };

            // Whether anything usable comes out depends on CreateIfValid's check of the frame
            // built above.
            yield return frame.CreateIfValid();
        }
    }

    protected override IAsyncEnumerable<MatterNoteJson> GetItemsAsync(CancellationToken Token)
    {
        // The query cache object itself serves as the async sequence of notes.
        return Cache;
    }
}
