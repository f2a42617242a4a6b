/*
 * Converts each legacy matter note into a note packet attached to its matter, with the description
 * wrapped as a text member. Nothing is emitted when matter notes are excluded.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Omega.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Omega.Agents;

internal class MatterNoteAgent : Agent<MatterNote, Include_Any>
{
    public required Include_MatterNote Include_MatterNote { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        MatterNote Input, QueryExtractorInputContext InputContext)
    {
        // The note id is built from the legacy note id before the switch is checked.
        string MatterNoteId = GetMatterNoteId(Input.Id);

        if (Include_MatterNote.IsEnabled())
        {
            // Unlike the custom field agents, this frame is finished with Create rather than
            // CreateIfValid and carries no source content.
            yield return new Frame<NotePacket>
            {
                Original =
                {
                    Id = MatterNoteId,
                    Description = TextMember.FromText(Input.Description),
                    Parent = PolymorphicIds.From(Input.MatterId, MigrationDbContextTables.MatterPacket),
                },
            }.Create();
        }
    }
}
