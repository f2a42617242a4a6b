/*
 * Creates a two-way relationship between two contacts that have already been migrated. Both source
 * contact ids are resolved to target ids through the Contacts map. A single bidirectional insert
 * is then sent, and the connection ids created for each side are returned.
 */
using System.Linq.Expressions;
using System.Text.Json;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Dordelio;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Dordelio.Agents;

internal class ContactRelatedContactAgent : Agent<ContactRelatedEntityPacket, Include_ContactRelatedContact>
{
    public required Map_Id_To_Result<ContactPacket, string> Contacts { protected get; init; }

    protected override async Task<object?> InjectItemAsync(Frame<ContactRelatedEntityPacket> Input, ConcurrentInjectorAgent9Context Context)
    {
        ContactRelatedContactResult? Result = default;

        // Without a default client nothing is sent and the method returns null.
        if (ApiClients.DefaultClient is { } Dordelio1Client)
        {
            // The parent becomes the primary contact whose endpoint receives the call, and the
            // child is sent as the secondary id in the command body.
            var PrimaryContactId1 = StorageAccess.GetOrThrow(Input, Contacts, x => x.Final.Parent.Id);
            var SecondaryContactId = StorageAccess.GetOrThrow(Input, Contacts, x => x.Final.Child.Id);

            var CreateCommand = new ContactRelatedContactCommand()
            {
                SecondaryContactId = SecondaryContactId,
                PrimaryContactRelationship = Input.Final.Parent.Kind,
                SecondaryContactRelationship = Input.Final.Child.Kind
            }.WithMeta(Input);

            var Json = await Dordelio1Client.ContactRelatedContacts(PrimaryContactId1).InsertBidirectionalAsync(CreateCommand).DefaultAwait();

            // The keys reuse the property names Primary and Secondary from
            // ProductCategoriesResults. If a connection is missing from the response, null is
            // stored for that side instead of the method failing.
            Result = new() {
                { nameof(ProductCategoriesResults.Primary), Json?.PrimaryContactConnection?.ContactConnectionId},
                { nameof(ProductCategoriesResults.Secondary), Json?.SecondaryContactConnection?.ContactConnectionId}
            };
        }

        return Result;
    }
}
