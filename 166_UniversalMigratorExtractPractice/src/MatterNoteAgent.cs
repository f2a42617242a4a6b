/*
 * Turns cached notes that point at a matter into note frames parented to that matter.
 * GetItemsAsync drops notes without a matter reference id. ConvertItemAsync yields exactly one
 * frame per remaining note, with the mapped fields, the serialized source JSON and metadata taken
 * from the input.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Calculators;
using UniversalMigrator.Common.PracticePanther.Agents;
using UniversalMigrator.Connectivity.PracticePanther;
using UniversalMigrator.Storage;
using StorageConstants = UniversalMigrator.Storage.Constants;

namespace UniversalMigrator.Extract.PracticePanther.Agents;

internal class MatterNoteAgent :
    Agent<NoteJson, Include_MatterNote>
{
    public required NoteCache Cache { protected get; init; }
    
    protected override async IAsyncEnumerable<object> ConvertItemAsync(NoteJson Input,
        QueryExtractorInputContext InputContext)
    {
        // Falls back to the Unknown id when there is no matter reference, though GetItemsAsync
        // already drops such notes.
        var MatterId = Input.Matter_Ref?.Id ?? CommonHelpers.Unknown;

        // Parent is a polymorphic id naming the matter table, so the note attaches to a matter and
        // not to another kind of record.
        yield return AgentHelpers.WithMeta(new Frame<NotePacket>
        {
            Original =
            {
                Id = Input.Id,
                Subject = Input.Subject.Coalesce(),
                Description = TextMember.FromText(Input.Note),
                Date = Input.Date,
                Parent = PolymorphicIds.From(MatterId, MigrationDbContextTables.MatterPacket)
            },
            Source =
            {
                Content = Serialize(Input)
            }
        }, Input).Create();
    }

    /// <summary>
    /// A note with a null Matter_Ref or a null Id is skipped; the token is not passed to the
    /// filter.
    /// </summary>
    protected override IAsyncEnumerable<NoteJson> GetItemsAsync(CancellationToken Token) =>
        Cache.SafeValues.Where(x => x.Matter_Ref?.Id != null).ToAsyncEnumerable();
}
