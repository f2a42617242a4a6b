/*
 * Checks an email address packet: first its contact link through the base class, then the address
 * value itself.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Inject.Simulation.Agents;

internal class ContactEmailAddressAgent : ContactAddressAgent<EmailAddressPacket, Include_ContactEmailAddress>
{
    protected override Task<string> InjectItemAsync(Frame<EmailAddressPacket> Input, ConcurrentInjectorAgent9Context Context)
    {
        // The contact check runs before the value check, so a packet failing both reports the
        // contact problem first.
        RequireContact(Input);

        Require(Input, Input.Final.Value);

        return Task.FromResult(Accept(Input));
    }
}
