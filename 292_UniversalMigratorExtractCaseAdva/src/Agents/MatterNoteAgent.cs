/*
 * Converts each cached matter note into up to two packets: a note packet parented to its matter
 * and created by its user, and, when the note has a category, a note category link whose
 * participant is that note. Each packet is gated by its own include flag. Both packets use one
 * note id, so the link refers to the note emitted from the same input.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.CaseAdvantage.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CaseAdvantage.Agents;

/// <summary>
/// Exports <see cref="NotePacket"/> from
/// <see cref="MatterNote"/>.
/// </summary>
internal class MatterNoteAgent : Agent<MatterNote, Include_Any>
{
    public required Include_MatterNote Include_MatterNote { protected get; init; }

    public required Include_NoteCategoryParticipatingMatterNote Include_NoteCategoryParticipatingMatterNote { protected get; init; }

    public required MatterNoteCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterNote Input, QueryExtractorInputContext InputContext)
    {
        // The id is read or generated once per input and reused by both packets; generating it
        // separately for each packet would leave the category link pointing at a note id that was
        // never emitted.
        var NoteId = Input.Id ?? NanoidDotNet.Nanoid.Generate();
        var NoteParticipantType = MigrationDbContextTables.NotePacket;

        if (FlagOptions.IsEnabled(Include_MatterNote))
        {
            Frame<NotePacket> NotePacket = new ()
            {
                Original =
                {
                    Id = NoteId,
                    Description = TextMember.FromText(Input.Description),
                    Date = Input.Date,
                    Parent = PolymorphicIds.From($"{Input.MatterId}", MigrationDbContextTables.MatterPacket),
                    Created = { By = PolymorphicIds.FromUser($"{Input.UserId}") },
                },
            };

            var i = NotePacket.Create();

            yield return i;
        }

        // Notes without a category yield only the note packet, or nothing at all when the note
        // flag is off.
        if (FlagOptions.IsEnabled(Include_NoteCategoryParticipatingMatterNote) && Input.NoteCategory != null)
        {
            // The link's own Id and its participant Id are both the note id, with the participant
            // typed as a note packet.
            Frame<NoteCategoryParticipatingEntityPacket> Nc = new ()
            {
                Original =
                {
                    Id = NoteId,
                    NoteCategory = { Id = Input.NoteCategory ?? NanoidDotNet.Nanoid.Generate() },
                    Participant =
                    {
                        Type = NoteParticipantType,
                        Id = NoteId,
                    },
                },
            };

            var ii = Nc.CreateIfValid();

            yield return ii;
        }
    }

    protected override IAsyncEnumerable<MatterNote> GetItemsAsync(CancellationToken Token) => Cache;
}
