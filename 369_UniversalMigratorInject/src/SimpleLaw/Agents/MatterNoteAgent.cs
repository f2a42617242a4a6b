/*
 * Sends notes attached to matters as matter notes. The action plan is narrowed to notes whose
 * parent is a matter packet. The parent's stored matter id is attached, and the note is inserted
 * or updated depending on whether the frame already has a result id.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.SimpleLaw;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.SimpleLaw.Agents;

internal class MatterNoteAgent : Agent<NotePacket, Include_MatterNote, object>
{
    public required Map_Id_To_Result<MatterPacket, string> Matters { protected get; init; }

    /// <summary>
    /// The base filter is kept, and only notes whose parent type is MatterPacket remain. Notes
    /// attached to other parent types never reach InjectItemAsync.
    /// </summary>
    protected override IQueryable<Frame<NotePacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<NotePacket>> DbSet) => base.ActionPlanBuilder_ApplyFilter(DbSet).WhereParentTypeIn([MigrationDbContextTables.MatterPacket]);

    protected override async Task<object> InjectItemAsync(Frame<NotePacket> Input, ConcurrentInjectorAgent9Context Context, ApiClient ApiClient)
    {
        object? ret = default;
        // The note's Parent.Id is resolved through Matters, the results stored for injected matter
        // packets.
        var Matter = StorageAccess.GetOrThrow(Input, Matters, x => x.Final.Parent.Id!);
        var Data = RequestJsons.AsDataReqest(new MatterNoteRequestJson()
        {
            Matter_Id = Matter, Note_Permissions = NotePermissions.AssignedFirmMembers, Note_Date = Input.Final.Date_Computed(), Note_Subject = Input.Final.Subject_Computed(), Note_Description = Input.Final.Description_Computed()
        }.WithMeta(Input, UserResults));
        if (Input.Result.Id.IsBlank()) ret ??= await ApiClient.MatterNote.InsertAsync(Data);
        else ret ??= await ApiClient.MatterNote.UpdateAsync(Input.Result.Id, Data);
        return ret;
    }
}
