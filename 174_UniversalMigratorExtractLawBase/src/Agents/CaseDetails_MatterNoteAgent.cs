/*
 * Turns each cached matter record into one note packet that holds the matter's description and
 * hangs under the matter packet for the same matter id. Items come straight from the cache's
 * values, and each frame is emitted through CreateIfValid.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.LawBase.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LawBase.Agents;

class CaseDetails_MatterNoteAgent : Agent<CaseDetails_MatterData, Include_MatterNote>
{
    public required CaseDetails_MatterData_Cache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(CaseDetails_MatterData Input, QueryExtractorInputContext InputContext)
    {
        string SourceId = CaseDetailsSourceId(Input.MatterId);

        // The note's own id and its parent's id both come from Input.MatterId, through two
        // different source-id helpers, so a note always points at its own matter.
        Frame<NotePacket> Frame = new()
        {
            Original = new()
            {
                Id = SourceId,

                Description = TextMember.FromText(Input.Description),

                Parent = PolymorphicIds.From(MatterSourceId(Input.MatterId), MigrationDbContextTables.MatterPacket)
            }
        };

        yield return Frame.CreateIfValid();
    }

    protected override IAsyncEnumerable<CaseDetails_MatterData> GetItemsAsync(CancellationToken Token)
        => Cache.Values.ToAsyncEnumerable();
}
