/*
 * Creates or updates a note in the Lawmatics API for each note whose parent is a matter. The
 * filter keeps only frames whose Final.Parent.Type is the matter table. InjectItemAsync resolves
 * the matter's id through MatterResults and builds a NoteCommand from the computed subject and
 * description, attached to that matter. The command passes through WithMetaDate and then WithMeta,
 * which also receives UserResults, before being upserted.
 */
using System;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Lawmatics;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;
using UniversalMigrator.Common.Lawmatics;

namespace UniversalMigrator.Inject.Lawmatics.Agents;

#pragma warning disable

internal class MatterNoteAgent : Agent<NotePacket, Include_MatterNote, JsonBase>
{
    /*----------------------------------------------------------------------------*/

    public required Map_Id_To_Result<MatterPacket, string> MatterResults { protected get; init; }

    /// <summary>
    /// Used only when AgentHelpers.WithMeta builds each note; nothing else in this agent reads it.
    /// </summary>
    public required Map_Id_To_Result<UserPacket, string> UserResults { protected get; init; }

    /*------------------------------------------------*/

    protected override IQueryable<Frame<NotePacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<NotePacket>> DbSet)
    {
        return base.ActionPlanBuilder_ApplyFilter(DbSet)
            .Where(x => x.Final.Parent.Type == MigrationDbContextTables.MatterPacket);
    }

    /*----------------------------------------------------------------------------*/

    protected override async Task<JsonBase> InjectItemAsync(Frame<NotePacket> Input, ConcurrentInjectorAgent9Context Context, AgentContext AgentContext)
    {
        /*------------------------------------------------------*/

        JsonBase result = null;

        /*------------------------------------------------------*/

        var notableId =
            StorageAccess.GetOrThrow((Input), MatterResults, (x => x.Final.Parent.Id));

        // The notable pair tells the API which record owns the note: the id from MatterResults
        // with the Matter type, fixed because the filter admits only matter parents.
        const JsonType notableType =
            JsonType.Matter;

        {
            // The upsert is keyed by Input.Result.Id, the frame's stored result id, rather than by
            // any id of the source note.
            result = await AgentContext.ApiClient.Note.UpsertItemAsync(

                Input.Result.Id,

                AgentHelpers.WithMeta(

                    AgentHelpers.WithMetaDate(
                        new NoteCommand
                        {
                        
                        Name =
                            Input.Final.Subject_Computed(),
                        
                        Body =
                            Input.Final.Description_Computed(),
                        
                        Notable_Id =
                            notableId,
                        
                        Notable_Type =
                            notableType,
                        
                        }
                        , Input.Final)

                    , Input.Final, UserResults)
				
			).DefaultAwait();
        }

        /*-------------------------------------------------------------------*/

        return result;
    }
}

#pragma warning restore
