/*
 * Converts each matter note row into one note packet attached to its matter, with subject,
 * description, and creation and update stamps. When the matter-note include switch is off, nothing
 * is yielded.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extensions;
using UniversalMigrator.Extract.PerfectLaw.Agents;
using UniversalMigrator.Extract.PerfectLaw.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PerfectLaw.Agents;

class MatterNoteAgent
    : Agent<MatterNote, Include_Any>
{
    public required Include_MatterNote Include_MatterNote { protected get; init; }

    protected override async IAsyncEnumerable<object?> ConvertItemAsync(MatterNote Input, QueryExtractorInputContext InputContext)
    {
        string Id       = $"{Input.Id}";
        // The matter id is built by the same GetMatterId helper as in the other agents, so Parent
        // refers to the same matter packet id.
        string MatterId = GetMatterId(Input.ClientCode, Input.MatterCode);

        if (Include_MatterNote.IsEnabled() is false) yield break;

        // Parent pairs that id with the matter packet table, and the created and updated authors
        // are wrapped as user ids.
        yield return new Frame<NotePacket>
        {
            Original =
            {
                Id            = Id,
                Subject       = Input.Subject,
                Description   = Input.Description.FromText(),
                Parent        = PolymorphicIds.From(MatterId, MigrationDbContextTables.MatterPacket),
                Created = { At = Input.Created_At, By = PolymorphicIds.FromUser(Input.Created_By) },
                Updated = { At = Input.Updated_At, By = PolymorphicIds.FromUser(Input.Updated_By) },
            },
        }.CreateIfValid();
    }
}
