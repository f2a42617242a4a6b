/*
 * Sends email addresses that belong to contacts to the target system through the ApiClient. The
 * filter keeps only packets whose parent is a contact. The parent ID is translated through the
 * Contacts map into the target contact ID. Primary flag, display order, label, location and value
 * are copied from the packet into a request carrying the frame's metadata, which is then inserted
 * or updated.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.SimpleLaw;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.SimpleLaw.Agents;

internal class ContactEmailAddressAgent
    : Agent<EmailAddressPacket, Include_ContactEmailAddress, object>
{
    /// <summary>
    /// Init-only and required, so the agent cannot be built without the source-to-target contact ID
    /// map.
    /// </summary>
    public required Map_Id_To_Result<ContactPacket, string> Contacts { protected get; init; }

    protected override IQueryable<Frame<EmailAddressPacket>> ActionPlanBuilder_ApplyFilter(
        IQueryable<Frame<EmailAddressPacket>> DbSet)
        => base.ActionPlanBuilder_ApplyFilter(DbSet)
            .WhereParentTypeIn(MigrationDbContextTables.ContactPacket);

    protected override async Task<object?> InjectItemAsync(Frame<EmailAddressPacket> Input, ConcurrentInjectorAgent9Context Context,
        ApiClient ApiClient)
    {
        var ContactId = StorageAccess.GetIfPresentOrThrow(Input, Contacts, x => x.Final.Parent.Id);
        var Location = ((AddressPacket)Input.Final).Location.ToAddressLocation();

        var Request = new ContactEmailAddressRequestJson
        {
            IsPrimary = ((AddressPacket)Input.Final).IsPrimary,
            DisplayOrder = ((Packet)Input.Final).DisplayOrder.ToOptional().NotNullable(),
            Label = ((AddressPacket)Input.Final).Subject,
            Location = Location,
            Value = Input.Final.Value,
            ParentId = ContactId
        }
            .WithMeta(Input, UserResults).AsDataReqest();


        ContactEmailAddressJson? result = null;

        // Blank result ID means a fresh insert; a stored ID means the earlier record is updated.
        if (Input.Result.Id.IsBlank())
            result ??= await ApiClient.ContactEmailAddress.InsertAsync(Request);
        else
            result ??= await ApiClient.ContactEmailAddress.UpdateAsync(Input.Result!.Id, Request);

        return result;
    }
}
