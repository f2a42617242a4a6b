/*
 * Posts each note whose parent is another note as a comment on that parent's migrated record,
 * using the default API client. The parent's new id comes from Notes and the author from Users, so
 * both parent notes and users must already be migrated. The filter limits the plan to notes
 * parented by notes. With no default client, nothing is sent and null is returned.
 */
using System;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Dordelio;
using UniversalMigrator.Extensions;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

#nullable disable

namespace UniversalMigrator.Inject.Dordelio.Agents;

internal class NoteNoteAgent : Agent<NotePacket, Include_NoteNote>
{
    /// <summary>
    /// Maps note ids to their migrated ids; used here to find where the parent note landed.
    /// </summary>
    public required Map_Id_To_Result<NotePacket, string> Notes { protected get; init; }
    public required Map_Id_To_Result<UserPacket, string> Users { protected get; init; }

    protected override async Task<object?> InjectItemAsync(Frame<NotePacket> Input, ConcurrentInjectorAgent9Context Context)
    {
        object? output = null;

        ApiClient? apiClientOrDefault = ApiClients.DefaultClient;
        if (apiClientOrDefault != null)
            output = await apiClientOrDefault
                .NoteComments(StorageAccess.GetOrThrow(Input, Notes, x => x.Final.Parent.Id))
                .InsertAsync(new NoteCommentCommand { Message = Input.Final.SubjectAndDescription_Computed() }.WithMeta(Input).WithAuthor(Input, Users)).DefaultAwait();

        return output;
    }

    /// <summary>
    /// Adds a parent-type filter to the base filter, so notes with any other parent type stay out
    /// of this agent's plan.
    /// </summary>
    protected override IQueryable<Frame<NotePacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<NotePacket>> DbSet)
        => base.ActionPlanBuilder_ApplyFilter(DbSet)
        .Where(x => x.Final.Parent.Type == MigrationDbContextTables.NotePacket);
}
