/*
 * Adds notes to matters through the default API client. The action-plan filter keeps only note
 * frames whose parent is a matter packet, and each remaining note is posted under the injected ID
 * of that parent matter, found in Matters.
 */
using CYNOVIA.FenviRex;
using System;
using System.Linq;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.FenviRex.Agents;

internal class MatterNoteAgent : Agent<NotePacket, long, MatterNoteJson, Include_MatterNote>
{
    public required Map_Id_To_Result<MatterPacket, long> Matters
    {
        protected get;
        init;
    }

    protected override IQueryable<Frame<NotePacket>> ActionPlanBuilder_ApplyFilter(
        IQueryable<Frame<NotePacket>> DbSet)
    {
        var MyDbSet = base.ActionPlanBuilder_ApplyFilter(DbSet);
        // The base filter runs first so its conditions still apply, and this one then narrows the
        // set to notes with matter parents.
        return MyDbSet.Where(x => x.Final.Parent.Type == MigrationDbContextTables.MatterPacket);
    }

    protected override async Task<MatterNoteJson?> InjectItemAsync(
        Frame<NotePacket> Input,
        ConcurrentInjectorAgent9Context Context)
    {
        MatterNoteJson? Output = null;
        var Client = ApiClients.DefaultClient;
        if (Client != null && Input.Result.Id.IsBlank())
        {
            var Action_Id = StorageAccess.GetIfPresentOrThrow(
                Input,
                Matters,
                x => x.Final.Parent.Id,
                x => x.Final.Parent.Id);
            // A note with no computed date is sent with DateTimeOffsets.UnknownMin instead of a
            // null timestamp.
            var Timestamp = Input.Final.Date_Computed() ?? DateTimeOffsets.UnknownMin;
            Output = await Client.MatterNote.AddAsync(
                new MatterNoteRequest
                {
                    Action_Id = Action_Id,
                    Text = Input.Final.SubjectAndDescription_Computed(),
                    NoteTimestamp = Timestamp
                }).DefaultAwait();
        }
        // Null when the item was skipped or when the API returned no note.
        return Output;
    }
}
