/*
 * Injects notes attached to contacts through the default API client, under the contact's key. Only
 * notes whose parent is a contact pass the filter. Each note's message combines its subject and
 * description, and its author is resolved through the Users map.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Dordelio;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Dordelio.Agents;

internal class ContactNoteAgent : Agent<NotePacket, Include_ContactNote>
{
    public required Map_Id_To_Result<ContactPacket, string> Contacts { protected get; init; }
    public required Map_Id_To_Result<UserPacket, string> Users { protected get; init; }

    protected override async Task<object?> InjectItemAsync(Frame<NotePacket> Input, ConcurrentInjectorAgent9Context Context)
    {
        if (this.ApiClients.DefaultClient is ApiClient client)
        {
            // The contact key must already exist in the Contacts map, so contacts must be injected
            // before their notes.
            string contactKey = this.StorageAccess.GetOrThrow(Input, this.Contacts, x => x.Final.Parent.Id, x => x.Final!.Parent.Id);
            // One value is used both in the command body and in the endpoint route, which keeps
            // the two in agreement.
            string parentType = NoteJsonParentTypes.Contact;
            NoteCommand command = new NoteCommand()
            {
                Message = Input.Final.SubjectAndDescription_Computed(),
                ParentType = parentType
            }.WithMeta(Input).WithAuthor(Input, this.Users);

            NoteJson response = await client.Notes(contactKey, parentType).InsertAsync(command).DefaultAwait();

            return response;
        }

        // Null is returned when the default client is not an ApiClient, and no request is made.
        return null;
    }

    protected override IQueryable<Frame<NotePacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<NotePacket>> DbSet)
        => base.ActionPlanBuilder_ApplyFilter(DbSet)
               .Where(x => x.Final!.Parent.Type == MigrationDbContextTables.ContactPacket);
}
