/*
 * Validates a contact-to-contact relation packet before accepting it. Only employer relations are
 * handled, and both the parent and child ids are looked up in the Contacts map, so both ends must
 * be contacts. The lookups' return values are discarded, and the result of Accept is wrapped in an
 * already completed task.
 */
namespace UniversalMigrator.Inject.Simulation.Agents;

using System.Threading.Tasks;
using System;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

internal class ContactRelatedContactAgent
    : Agent<
        ContactRelatedEntityPacket,
        Include_ContactRelatedContact
    >
{
    public required Map_Id_To_Result<ContactPacket, string>
        Contacts { protected get; init; }

    protected override Task<string> InjectItemAsync(
        Frame<ContactRelatedEntityPacket> Input,
        ConcurrentInjectorAgent9Context Context )
    {
        // The kind is compared as text with Employer. Any other kind stops the item with a
        // NotImplementedException that names the kind.
        if( !Input.Final.Parent.Kind.AsText().Equals( ContactRelatedEntityPacketKind.Employer ) )
        {
            throw new NotImplementedException( $"ContactRelatedContactAgent ({Input.Final.Parent.Kind})" );
        }

        StorageAccess.GetOrThrow(
            Input,
            Contacts,
            x => x.Final.Parent.Id,
            x => x.Final.Parent.Id );

        StorageAccess.GetOrThrow(
            Input,
            Contacts,
            x => x.Final.Child.Id,
            x => x.Final.Child.Id );

        return Task.FromResult(
            Accept( Input ) );
    }
}
