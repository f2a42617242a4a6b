/*
 * Creates or updates notes whose parent is a matter. Each note is built from the frame's final
 * state and linked to the matter's migrated id. It is then sent through the concurrency wrapper
 * with the frame's existing result id, and the API's response becomes the item's result.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.ZenleVik;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.ZenleVik.Agents;

internal class MatterNoteAgent
    : Agent<NotePacket, Include_MatterNote, JsonBase<long>>
{
    public required Map_Id_To_Result<MatterPacket, long> MatterResults
    {
        protected get;
        init;
    }
    public required Map_Id_To_Result<UserPacket, long> Users
    {
        protected get;
        init;
    }

    protected override IQueryable<Frame<NotePacket>> ActionPlanBuilder_ApplyFilter(
        IQueryable<Frame<NotePacket>> DbSet)
    {
        return DbSet.Where(x => x.Final.Parent.Type == MigrationDbContextTables.MatterPacket);
    }

    protected override async System.Threading.Tasks.Task<JsonBase<long>> InjectItemAsync(Frame<NotePacket> Input, ConcurrentInjectorAgent9Context Context, ApiClient ApiClient, UserJson User)
    {
        // Throws if the matter has not been injected yet.
        var EntityId = StorageAccess.GetOrThrow(Input, x => x.Parent.Id, MatterResults);
        var Date = Input.Final.Date_Computed();
        var Subject = Input.Final.Subject_Computed();
        // Plain-text description becomes HTML, with line breaks turned into paragraphs.
        var Note = HtmlAgilityPack.Convert.FromTxtToHtml(Input.Final.Description_Computed(), HtmlAgilityPack.HtmlNewLine.Paragraph);
        var Request = AgentHelpers.WithMeta(new NoteCommand()
        {
            Date = Date,
            Subject = Subject,
            Note = Note,
            Archived = Input.Final.Status == PacketStatus.Deleted,
            Case = new IdCommand()
            {
                Id = EntityId,
            }
        }, Context.Logger, Input.Final, Users);
        return await Concurrent_Http_Requests.InvokeAsync(() => ApiClient.Note.UpsertAsync(Input.Result.Id, Request));
    }
}
