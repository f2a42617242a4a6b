/*
 * Sends each postal address whose parent is a contact to the API as a contact address, after
 * resolving the parent's id through Contacts; the flow mirrors the phone-number agent but maps
 * address fields.
 */
using JetBrains.Annotations;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Dordelio;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Dordelio.Agents;

[UsedImplicitly]
internal class ContactPostalAddressAgent : Agent<PostalAddressPacket, Include_ContactPostalAddress> {
    public required Map_Id_To_Result<ContactPacket, string> Contacts { init; protected get; }

    protected override IQueryable<Frame<PostalAddressPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<PostalAddressPacket>> DbSet) {
        return base.ActionPlanBuilder_ApplyFilter(DbSet).Where(x => x.Final.Parent.Type == MigrationDbContextTables.ContactPacket);
    }

    /* @formatter:keep_existing_linebreaks true */
    protected override async Task<object?> InjectItemAsync(Frame<PostalAddressPacket> Input, ConcurrentInjectorAgent9Context Context) {
        if (ApiClients.DefaultClient is {} Api) {
            // Finds the injected contact under which this address is created, keyed by the
            // parent's id.
            var ContactLocalId = StorageAccess.GetOrThrow(Input, Contacts, x => x.Final.Parent.Id, x => x.Final.Parent.Id);
            // Unlike the phone label, repeats are kept, so Subject "Home" and Location "Home" give
            // "Home Home"; a location that formats as blank is dropped.
            var Label = string.Join(" ", new [] { Input.Final.Subject, $"{Input.Final.Location}" }.WhereIsNotBlank());
            // Only Street1 is sent as the street address, and Region fills State.
            var NewItem = new ContactAddressCommand { Label = Label, StreetAddress = Input.Final.Street1, City = Input.Final.City, State = Input.Final.Region, ZipCode = Input.Final.PostalCode, Country = Input.Final.Country }.WithMeta(Input);
            return await Api.ContactPostalAddresses(ContactLocalId).InsertAsync(NewItem).DefaultAwait();
        }

        return null;
    }
    /* @formatter:keep_existing_linebreaks restore */
}
