/*
 * Undoes migrated notes on document folders by deleting the matching Clio document comment by id.
 */
namespace UniversalMigrator.Undo.Clio.Agents;

internal class DocumentFolderNoteAgent : Agent<NotePacket, long, Include_DocumentFileNote>
{
    protected override IQueryable<Frame<NotePacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<NotePacket>> DbSet)
    {
        var manifest = base.ActionPlanBuilder_ApplyFilter(DbSet);
        // Narrows the base plan to frames whose final parent is a document-folder packet, so notes
        // attached to other packet types are skipped here.
        return manifest.Where(it => it.Final!.Parent!.Type == MigrationDbContextTables.DocumentFolderPacket);
    }

    protected override async Task DeleteItemAsync(Frame<NotePacket> Input,
        ConcurrentInjectorAgent9Context Context, CachedApiClient ApiClient, long Id)
    {
        (await ApiClient.DocumentComments.WithoutCaching.DeleteItem.WithId(Id).InvokeAsync().AsJsonOrExceptionAsync(true).DefaultAwait()).Ignore();
    }
}
