/*
 * Turns each legacy matter note into one note packet: the note id is scoped to the note table, the
 * HTML description becomes a text member, and the last-update time and user are copied across.
 */
using System.Collections.Frozen;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text.Json.Nodes;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Alvonix.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Alvonix.Agents;

internal class MatterNoteAgent : Agent<MatterNote, Include_MatterNote>
{
    protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterNote Input, QueryExtractorInputContext InputContext)
    {
        yield return new NotePacket()
        {
            Id = Frame.AggregateId(MigrationDbContextTables.Note, $"{Input.Id}"),

            Description = TextMember.FromHtml(Input.DescriptionHtml),


            Parent = PolymorphicIds.From($"{Input.MatterId}", MigrationDbContextTables.MatterPacket),


            Updated =
            {
                At = Input.Updated_At,
                By = PolymorphicIds.FromUser(Input.Updated_By),
            },

        }.Create();
    }
}
