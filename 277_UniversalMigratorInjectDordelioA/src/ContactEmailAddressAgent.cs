/*
 * Sends each email address that belongs to a contact to the default API client, filed under the
 * key that contact's own injection produced. The filter keeps only addresses whose parent is a
 * contact packet. The inject method then resolves that contact key, builds a label and inserts the
 * command.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Dordelio;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Dordelio.Agents;

internal class ContactEmailAddressAgent : Agent<EmailAddressPacket, Include_ContactEmailAddress>
{
    public required Map_Id_To_Result<ContactPacket, string> Contacts { protected get; init; }

    protected override async Task<object?> InjectItemAsync(Frame<EmailAddressPacket> Input, ConcurrentInjectorAgent9Context Context)
    {
        if (this.ApiClients.DefaultClient is ApiClient client)
        {
            // Maps the parent contact's id to the key stored when that contact was injected, so
            // contacts must be injected before their email addresses.
            string contactKey = this.StorageAccess.GetOrThrow(Input, this.Contacts, x => x.Final.Parent.Id, x => x.Final!.Parent.Id);

            // Blank parts are dropped before joining, so a blank location leaves just the subject
            // as the label.
            string subject = new[] { Input.Final.Subject, $"{Input.Final.Location}" }.WhereIsNotBlank().JoinDash();
            ContactEmailCommand command = new ContactEmailCommand()
            {
                Label = subject,
                Value = Input.Final.Value
            }.WithMeta(Input);

            ContactEmailJson response = await client.ContactEmailAddresses(contactKey).InsertAsync(command).DefaultAwait();

            return response;
        }

        // Without an ApiClient as the default client, nothing is sent and null is returned.
        return null;
    }

    protected override IQueryable<Frame<EmailAddressPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<EmailAddressPacket>> DbSet)
        => base.ActionPlanBuilder_ApplyFilter(DbSet)
               .Where(x => x.Final!.Parent.Type == MigrationDbContextTables.ContactPacket);
}
