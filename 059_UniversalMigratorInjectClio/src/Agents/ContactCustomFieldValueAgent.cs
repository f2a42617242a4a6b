/*
 * Writes migrated custom field values onto contacts that already exist in Clio, by filling in the
 * contact-specific steps of the generic custom field value agent. The parent packet is first
 * resolved to the injected contact's id. The contact is then read from the API client's cache, and
 * either a custom-field-values update or a core-field update is sent for that id. Core field names
 * coming from the packets are translated to contact property names before the base class builds
 * the core-field command.
 */
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Data;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Clio.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Clio.Agents
{
    internal class ContactCustomFieldValueAgent : CustomFieldValueAgent<ContactPacket, ContactJson, Include_ContactCustomFieldValue>
    {
        public required ContactSynchronizer Contacts { protected get; init; }

        protected override long GetEntityId(Frame<CustomFieldValuePacket> Input)
        {
            // Maps the value's parent packet id to the id the contact received when it was
            // injected, read from ContactResults.
            return StorageAccess.GetOrThrow(Input, ContactResults, x => x.Final.Parent.Id);
        }

        protected override async Task<ContactJson> GetEntityAsync(CachedApiClient ApiClient, string ParentId, long ParentResultId)
        {
            var Entity = await ApiClient.Contacts.Cache.WhereJsonAsync(ParentResultId);
            // A missing cached contact means the parent was injected but no longer exists, so
            // processing stops with the deleted-parent exception instead of updating nothing.
            if (Entity is null)
            {
                throw GetDeletedParentException(ParentId, ParentResultId);
            }
            return Entity;
        }

        protected override async Task<ContactJson> UpdateCustomFieldAsync(CachedApiClient ApiClient, ContactJson Entity, List<CustomFieldValueRequest> Operations)
        {
            // Only Custom_Field_Values is set, so the request carries just the prepared custom
            // field operations.
            var Request = new ContactRequest
            {
                Custom_Field_Values = Operations
            };
            return await ApiClient.Contacts.UpdateItem.WithId(Entity.Id, Request).InvokeAsync();
        }

        protected override object GetCoreFieldCommand(long EntityId, string CoreFieldName, string Value)
        {
            object Request = null;

            const string Birth_Date = "Birth_Date";

            // The lookup ignores case, and names not listed pass through unchanged; for example a
            // name matching Tax_IdentificationNumber becomes "Tax_ID_Number", while any other name
            // is handed to the base class as given.
            string FixedCoreFieldName = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase)
            {
                { CustomFieldDefinitionPacketNames.Birth_Date, Birth_Date },
                { CustomFieldDefinitionPacketNames.Ledes_ClientId, "Client_Id" },
                { CustomFieldDefinitionPacketNames.Tax_IdentificationNumber, "Tax_ID_Number" }
            }
            .TryGetValue(CoreFieldName, out string Output2) ? Output2 : CoreFieldName;

            Request = base.GetCoreFieldCommand(EntityId, FixedCoreFieldName, Value);

            return Request;
        }

        protected override async Task<ContactJson> UpdateCoreFieldAsync(CachedApiClient ApiClient, long EntityId, object Request)
        {
            // The command object built by GetCoreFieldCommand is sent unchanged as the contact
            // update body.
            return await ApiClient.Contacts.UpdateItem.WithId(EntityId, Request).InvokeAsync();
        }

    }
}
