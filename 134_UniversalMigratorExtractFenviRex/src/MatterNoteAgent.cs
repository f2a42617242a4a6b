/*
 * Converts each record from the matter note query into a NotePacket frame attached to its matter,
 * carrying the note text, note date and source content. ConvertItemAsync yields one frame per
 * record, or none when the matter-note option is off.
 */
using CYNOVIA.FenviRex;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.FenviRex.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.FenviRex.Agents;

class MatterNoteAgent : Agent<MatterNoteJson, Include_Any>
{
    public required Include_MatterNote Include_MatterNote { protected get; init; }
    public required MatterNoteApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterNoteJson Input, QueryExtractorInputContext InputContext)
    {
        // Unlike the folder agent, the packet id is built from the MatterNote prefix together with
        // the raw note id, not from the raw id alone.
        var Id = Frame.AggregateId(FenviRexAgentPrefix.MatterNote, $"{Input.Id}");
        var Parent = Input.Links?.Action;

        if (Include_MatterNote.IsEnabled())
        {
            yield return new Frame<NotePacket>
            {
                Original =
                {
                    Id = $"{Id}",
                    Description = TextMember.FromText(Input.Text),
                    Date = Input.NoteTimestamp,
                    Parent = PolymorphicIds.From($"{Parent}", MigrationDbContextTables.MatterPacket),
                    Updated =
                    {
                        At = Input.ModifiedTimestamp ?? Input.EnteredTimestamp,
                        By = PolymorphicIds.FromUser($"{Input.Links?.Participant}"),
                    },
                },
                Source =
                {
                    Content = Serialize(Input),
                }
            }.Create();
        }
    }

    protected override IAsyncEnumerable<MatterNoteJson> GetItemsAsync(CancellationToken Token) => Cache;
}
