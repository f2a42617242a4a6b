/*
 * Sends each phone number whose parent is a contact to the API as a contact phone-number record.
 * The filter keeps only contact-owned frames. Each frame's parent id is then resolved through
 * Contacts, and the record is inserted under that contact.
 */
using JetBrains.Annotations;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Dordelio;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Dordelio.Agents;

[UsedImplicitly]
internal class ContactPhoneNumberAgent : Agent<PhoneAddressPacket, Include_ContactPhoneNumber> {
    /// <summary>
    /// Lookup from a contact packet's id to its string result, used to find the parent contact of
    /// each phone number.
    /// </summary>
    public required Map_Id_To_Result<ContactPacket, string> Contacts { init; protected get; }

    protected override IQueryable<Frame<PhoneAddressPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<PhoneAddressPacket>> DbSet) {
        return base.ActionPlanBuilder_ApplyFilter(DbSet).Where(x => x.Final.Parent.Type == MigrationDbContextTables.ContactPacket);
    }

    /* @formatter:keep_existing_linebreaks true */
    protected override async Task<object?> InjectItemAsync(Frame<PhoneAddressPacket> Input, ConcurrentInjectorAgent9Context Context) {
        if (ApiClients.DefaultClient is {} Api) {
            var ContactLocalId = StorageAccess.GetOrThrow(Input, Contacts, x => x.Final.Parent.Id, x => x.Final.Parent.Id);
            // Blank parts are dropped and repeats removed, so Subject "Office", Location "Office"
            // and Kind Fax give "Office Fax".
            var Label = string.Join(" ", new [] { Input.Final.Subject, $"{Input.Final.Location}", $"{Input.Final.Kind}" }.WhereIsNotBlank().Distinct());
            var Type = Input.Final.Kind == PhoneAddressPacketKind.Fax ? "fax_number" : "phone_number";
            var NewItem = new ContactPhoneCommand { Number = Input.Final.PhoneNumber, Extension = Input.Final.Extension, Label = Label, Type = Type }.WithMeta(Input);
            return await Api.ContactPhoneNumbers(ContactLocalId).InsertAsync(NewItem).DefaultAwait();
        }

        // Without a default client nothing is sent, and null is the result.
        return null;
    }
    /* @formatter:keep_existing_linebreaks restore */
}
