/*
 * Sends stored postal addresses that belong to contacts through the API client, inserting each one
 * that has no result id and updating it otherwise. The filter override limits the action plan to
 * addresses whose parent is a contact. InjectItemAsync copies one frame's Final fields into a
 * request and resolves the parent contact's id through the Contacts map. The API call's response
 * becomes the item's result.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Common;
using UniversalMigrator.Connectivity.SimpleLaw;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.SimpleLaw.Agents;

class ContactPostalAddressAgent : Agent<PostalAddressPacket, Include_ContactPostalAddress, object>
{
    /// <summary>
    /// Maps a contact's id to its result id, and must be set at initialisation; the address lookup
    /// below uses it.
    /// </summary>
    public required Map_Id_To_Result<ContactPacket, string> Contacts { protected get; init; }

    protected override IQueryable<Frame<PostalAddressPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<PostalAddressPacket>> DbSet) =>
        base.ActionPlanBuilder_ApplyFilter(DbSet).WhereParentTypeIn([MigrationDbContextTables.ContactPacket]);

    protected override async Task<object?> InjectItemAsync(Frame<PostalAddressPacket> Input,
        ConcurrentInjectorAgent9Context Context, ApiClient ApiClient)
    {
        object? Result = null;

        // Both key selectors read Final.Parent.Id, so each address's contact must already be
        // present in Contacts.
        var ContactId = StorageAccess.GetIfPresentOrThrow(Input,
            Contacts, x => x.Final.Parent.Id, x => x.Final.Parent.Id);

        var Location = Input.Final!.Location.ToAddressLocation();

        var Request = new ContactPostalAddressRequestJson
        {
            // Address
            IsPrimary = Input.Final!.IsPrimary,
            DisplayOrder = Input.Final!.DisplayOrder.ToOptional().NotNullable(),
            Label = Input.Final!.Subject,
            Location = Location,
            // ContactPostalAddress
            AttentionTo = Input.Final.AttentionTo,
            Street1 = Input.Final.Street1,
            Street2 = Input.Final.Street2,
            Street3 = Input.Final.Street3,
            Street4 = Input.Final.Street4,
            City = Input.Final.City,
            Region = Input.Final.Region,
            PostalCode = Input.Final.PostalCode,
            County = Input.Final.County,
            Country = Input.Final.Country,
            ParentId = ContactId,
        };

        // Metadata from the input frame and UserResults is attached before the request is wrapped
        // for the call.
        var DataRequest = Request.WithMeta(Input, UserResults).AsDataReqest();

        // A blank result id means no target record exists yet, so insert; otherwise update the
        // record under that id.
        if (Input.Result.Id.IsBlank())
        {
            var Call = await ApiClient.ContactPostalAddresse.InsertAsync(DataRequest).DefaultAwait();
            Result = Call;
        }

        else
        {
            var Call = await ApiClient.ContactPostalAddresse.UpdateAsync(Input.Result!.Id, DataRequest).DefaultAwait();
            Result = Call;
        }

        return Result;
    }
}
