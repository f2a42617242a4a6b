/*
 * Removes notes attached to matters from the target system. It first narrows the plan to matter
 * notes, then deletes each note by id.
 */
using System.Linq.Expressions;
using CYNOVIA.Clio.Caching;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Undo.Clio.Agents;

internal class MatterNoteAgent : Agent<NotePacket, long, Include_MatterNote>
{
    /// <summary>
    /// Adds a condition to the base filter that keeps only frames whose final note has a matter
    /// packet as its parent, so this agent skips notes with any other parent type.
    /// </summary>
    protected override IQueryable<Frame<NotePacket>> ActionPlanBuilder_ApplyFilter(
        IQueryable<Frame<NotePacket>> DbSet)
        => base.ActionPlanBuilder_ApplyFilter(DbSet)
            .Where((x) => x.Final.Parent.Type == MigrationDbContextTables.MatterPacket);

    /// <summary>
    /// Sends an uncached delete for the note id, converts the reply to JSON or an exception, and
    /// discards the result.
    /// </summary>
    protected override async Task DeleteItemAsync(Frame<NotePacket> Input, ConcurrentInjectorAgent9Context Context,
        CachedApiClient ApiClient, long Id)
        => (await ApiClient.Notes.WithoutCaching.DeleteItem.WithId(Id).InvokeAsync().AsJsonOrExceptionAsync()).Ignore();
}
