/*
 * Sends contact notes to the Lawmatics API. Frames are filtered to notes whose parent is a
 * contact. Each note's subject, description, dates and user metadata (resolved through
 * UserResults) go into one command. That command is upserted once, keyed by the frame's result id,
 * with the owning contact's id and type taken from ContactResults.
 */
using System;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Lawmatics;
using UniversalMigrator.Storage.InMemory;
using UniversalMigrator.Storage;
using System.Linq;

namespace UniversalMigrator.Inject.Lawmatics.Agents;

class ContactNoteAgent : Agent<NotePacket, Include_ContactNote, JsonBase>
{
    public required Map_Id_To_Result<ContactPacket, PolymorphicResult> ContactResults { protected get; init; }

    /// <summary>
    /// Maps source users to their injected ids; passed to WithMeta when the note body is built.
    /// </summary>
    public required Map_Id_To_Result<UserPacket, string> UserResults { protected get; init; }

    protected override IQueryable<Frame<NotePacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<NotePacket>> DbSet)
    {
        IQueryable<Frame<NotePacket>> x = base.ActionPlanBuilder_ApplyFilter(DbSet);

        return x.Where(x => x.Final.Parent.Type == MigrationDbContextTables.ContactPacket);
    }

    protected override async Task<JsonBase> InjectItemAsync(Frame<NotePacket> Input, ConcurrentInjectorAgent9Context Context, AgentContext AgentContext)
    {
        (string ContactId, JsonType ContactType) = StorageAccess.GetContactJsonType(Input, x => x.Final.Parent.Id, x => x.Final.Parent.Id, ContactResults);

        NoteCommand Body = new NoteCommand()
        {
            Name = Input.Final.Subject_Computed(),
            Body = Input.Final.Description_Computed(),

            Notable_Id = ContactId,
            Notable_Type = ContactType,
        }.WithMetaDate(Input.Final).WithMeta(Input.Final, UserResults);

        NoteJson Response = await AgentContext.ApiClient.Note.UpsertItemAsync(Input.Result.Id, Body).DefaultAwait();
        // A null reply is turned into an exception so the item counts as failed instead of
        // returning null.
        if (Response is null)
        {
            throw new Exception();
        }

        return Response;
    }
}
