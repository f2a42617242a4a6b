/*
 * Sends each contact's membership in a contact category to the target system through the
 * ApiClient. The filter keeps only frames whose participant is a contact. For each kept frame, the
 * participant and category IDs are translated through the Contacts and ContactCategories maps into
 * target-side IDs. These are wrapped with the frame's metadata into a request, which is then
 * inserted or updated.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.SimpleLaw;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.SimpleLaw.Agents;

internal class ContactCategoryParticipantAgent
    : Agent<ContactCategoryParticipatingEntityPacket, Include_ContactCategoryParticipatingContact, object>
{
    public required Map_Id_To_Result<ContactPacket, string> Contacts { protected get; init; }
    public required Map_Id_To_Result<ContactCategoryPacket, string> ContactCategories { protected get; init; }

    /// <summary>
    /// Chains onto the base filter so its conditions still apply, then drops participants whose
    /// type is any table other than ContactPacket.
    /// </summary>
    protected override IQueryable<Frame<ContactCategoryParticipatingEntityPacket>> ActionPlanBuilder_ApplyFilter(
        IQueryable<Frame<ContactCategoryParticipatingEntityPacket>> DbSet)
        => base.ActionPlanBuilder_ApplyFilter(DbSet)
            .Where(x => x.Final.Participant.Type == MigrationDbContextTables.ContactPacket);

    protected override async Task<object?> InjectItemAsync(Frame<ContactCategoryParticipatingEntityPacket> Input, ConcurrentInjectorAgent9Context Context,
        ApiClient ApiClient)
    {
        // Both IDs come from results other agents already stored, so those contacts and categories
        // need entries in the maps before this runs.
        var ContactId = StorageAccess.GetOrThrow(Input, Contacts, x => x.Final.Participant.Id);
        var ContactCategoryId = StorageAccess.GetOrThrow(Input, ContactCategories, x => x.Final.ContactCategory.Id);

        var Request = new ContactCategoryParticipantRequestJson
        {
            ContactId = ContactId,
            ContactCategoryId = ContactCategoryId
        }
            .WithMeta(Input, UserResults).AsDataReqest();


        ContactCategoryParticipantJson? result = null;

        // A blank result ID means no target record exists yet, so insert; otherwise the stored ID
        // is updated, letting a rerun revise earlier records instead of duplicating them.
        if (Input.Result.Id.IsBlank())
            result ??= await ApiClient.ContactCategoryParticipant.InsertAsync(Request);
        else
            result ??= await ApiClient.ContactCategoryParticipant.UpdateAsync(Input.Result!.Id, Request);

        return result;
    }
}
