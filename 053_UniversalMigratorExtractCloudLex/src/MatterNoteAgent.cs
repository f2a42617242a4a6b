/*
 * Reads matter note records from the cached query and turns each one into a note packet whose
 * parent is the note's matter, but only when the matter-note include is enabled.
 */
namespace UniversalMigrator.Extract.CloudLex.Agents;

using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Common.CloudLex.Caching;
using UniversalMigrator.Connectivity.CloudLex;
using UniversalMigrator.Storage;
using Agents = UniversalMigrator.Agents;


internal class MatterNoteAgent : Agent<MatterNoteJson, Agents.Include_Any>
{
    /// <summary>
    /// Hides a base member of the same name; ConvertItemAsync checks this one to decide whether any
    /// packet is produced.
    /// </summary>
    public new required Agents.Include_MatterNote Include_MatterNote { protected get; init; }
    public required MatterNoteApiQuery Cache { protected get; init; }


    protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterNoteJson Input, Agents.QueryExtractorInputContext InputContext, ApiClient ApiClient)
    {
        // The note id is derived from both the note's own id and its matter id.
        var id = GetMatterNoteId(Input.Id, Input.Matter_Id);
        var parentId = GetMatterId(Input.Matter_Id);
        var parentType = MigrationDbContextTables.MatterPacket;

        if (Include_MatterNote.IsEnabled())
        {
            // A DeletedDate above zero marks the packet Discard; zero or negative leaves it
            // Active.
            var note = new NotePacket
            {
                Status = Input.DeletedDate > 0 ? PacketStatus.Discard : PacketStatus.Active,
                Id = id,
                Description = TextMember.FromHtml(Input.Text),
                Parent = PolymorphicIds.From(parentId, parentType),
                Created =
                {
                    At = GetDate(Input.Created_Date),
                    By = PolymorphicIds.FromUser(GetUserId(Input.User?.Id)),
                },
                Updated =
                {
                    At = GetDate(Input.Updated_Date),
                    By = PolymorphicIds.FromUser(GetUserId(Input.Updated_By)),
                },
                Deleted =
                {
                    At = GetDate(Input.DeletedDate),
                    By = PolymorphicIds.FromUser(GetUserId(Input.DeletedBy)),
                },
                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input),
                },
            }.Create();

            // At most one packet comes out per input record; nothing comes out when the include is
            // disabled.
            yield return note;
        }
    }


    protected override IAsyncEnumerable<MatterNoteJson> GetItemsAsync(CancellationToken Token)
    {
        // Returns the cached query itself as the item source.
        return Cache;
    }
}
