/*
 * Turns each legacy client into the packets that attach it to its parent contact row. Depending on
 * which include switches are enabled, it yields a custom field value holding the client id and a
 * link to the introducing user. It also yields one link per contact found for the client's entity
 * group in the client-contact and billing-contact caches. Every packet uses the contact entity
 * found through the Clients lookup as its parent, so the lookup and both caches must be filled
 * before conversion runs.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Jalravel.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Jalravel.Agents;

internal class ClientAgent : Agent<Client, Include_Any>
{
    public required Include_Contact Include_Contact { protected get; init; }
    public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
    public required Include_ContactRelatedContact Include_ContactRelatedContact { protected get; init; }
    public required Include_ContactRelatedUser Include_ContactRelatedUser { protected get; init; }
    
    /// <summary>
    /// Looked up by the client's EntityGroupId; each contact id found becomes a related-contact
    /// link of kind Client.
    /// </summary>
    public required ManyToManyClientToEntityCache ClientContacts { protected get; init; }
    /// <summary>
    /// Also looked up by EntityGroupId; each contact id found becomes a related-contact link of
    /// kind BillingDepartment.
    /// </summary>
    public required ManyToManyClientToBillingEntityCache BillingContacts { protected get; init; }
    /// <summary>
    /// Used only to map the client's Id to the entity id that serves as parent of every packet
    /// yielded here.
    /// </summary>
    public required ClientToEntityLookup Clients { protected get; init; }
    
    protected override async IAsyncEnumerable<object> ConvertItemAsync(Client Input, QueryExtractorInputContext InputContext)
    {
        // Both ids come from Input.Id: clientId names the client's own packets, while entityId is
        // the parent contact they hang off.
        var clientId = AgentExtensions.GetClientId(Input.Id);
        var entityId = AgentExtensions.GetEntityIdFromClientId(Input.Id, Clients);

        // Used both as the Parent type and inside the custom field definition's aggregate id, so
        // the two must stay in step.
        var parentType = MigrationDbContextTables.ContactPacket;

        if (Include_Contact.IsEnabled())
        {
        }

        if (Include_ContactCustomFieldValue.IsEnabled())
        {
            // Stores the client id as a custom field value on the parent contact, with Id and
            // Value both set to clientId. The definition id is built from the parent type and a
            // constant, so every client points at the same definition.
            var customFieldValue = new Frame<CustomFieldValuePacket>
            {
                Original =
                {
                    Status = PacketStatus.Hardcoded,
                    Id = clientId,
                    Value = clientId,
                    Parent = PolymorphicIds.From(entityId, parentType),
                    CustomFieldDefinition =
                    {
                        Id = Frame.AggregateId(parentType, AgentExtensions.Jalravel_Id_Client),
                    },
                },
            };

            yield return customFieldValue.CreateIfValid()!;
        }

        if (Include_ContactRelatedUser.IsEnabled())
        {
            // Links the parent contact to the introducing user under the OriginatingAttorney kind.
            // The packet Id is the bare clientId, so each client yields at most one such link.
            var contactRelated = new Frame<ContactRelatedEntityPacket>
            {
                Original =
                {
                    Id = clientId,
                    Parent =
                    {
                        Type = parentType,
                        Id = entityId,
                        Kind = ContactRelatedEntityPacketKind.Client,
                    },
                    Child =
                    {
                        Type = MigrationDbContextTables.UserPacket,
                        Id = Input.IntroducerUserId.GetUserId(),
                        Kind = CustomFieldDefinitionPacketNames.OriginatingAttorney,
                    },
                },
            };

            yield return contactRelated.CreateIfValid()!;
        }

        if (Include_ContactRelatedContact.IsEnabled())
        {
            // The cache is keyed by EntityGroupId, not by the client's Id; the loop runs once for
            // each contact id returned.
            foreach (var contactId in ClientContacts.ByIds.TryGetValue(Input.EntityGroupId))
            {
                var related = AgentExtensions.GetEntityId(contactId);

                // Putting the label "Client" and the related entity id into the aggregate id gives
                // each related contact its own packet id under the same client.
                var contactRelated = new Frame<ContactRelatedEntityPacket>
                {
                    Original = 
                    {
                        Id = Frame.AggregateId(clientId, "Client", related),
                        Parent =
                        {
                            Type = parentType,
                            Id = entityId,
                            Kind = ContactRelatedEntityPacketKind.Client,
                        },
                        Child =
                        {
                            Type = MigrationDbContextTables.ContactPacket,
                            Id = related,
                            Kind = ContactRelatedEntityPacketKind.Client,
                        },
                    }
                };

                yield return contactRelated.CreateIfValid()!;
            }
        }

        // This uses the same switch as the loop above, so billing-department links are yielded
        // whenever client-contact links are.
        if (Include_ContactRelatedContact.IsEnabled())
        {
            foreach (var contactId in BillingContacts.ByIds.TryGetValue(Input.EntityGroupId))
            {
                var billing = AgentExtensions.GetEntityId(contactId);

                // The "BillingDepartment" label in the id and the BillingDepartment child kind set
                // these links apart from the client-contact ones, even for a contact that appears
                // in both caches.
                var contactRelated = new Frame<ContactRelatedEntityPacket>
                {
                    Original = 
                    {
                        Id = Frame.AggregateId(clientId, "BillingDepartment", billing),
                        Parent =
                        {
                            Type = parentType,
                            Id = entityId,
                            Kind = ContactRelatedEntityPacketKind.Client,
                        },
                        Child =
                        {
                            Type = MigrationDbContextTables.ContactPacket,
                            Id = billing,
                            Kind = ContactRelatedEntityPacketKind.BillingDepartment,
                        },
                    }
                };

                yield return contactRelated.CreateIfValid()!;
            }
        }
    }
}
