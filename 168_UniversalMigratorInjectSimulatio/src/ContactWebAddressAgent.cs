/*
 * Checks a web address packet by its contact link and then by its value before accepting it.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Inject.Simulation.Agents;

internal class ContactWebAddressAgent : ContactAddressAgent<WebAddressPacket, Include_ContactWebAddress>
{
    protected override Task<string> InjectItemAsync(Frame<WebAddressPacket> Input, ConcurrentInjectorAgent9Context Context)
    {
        RequireContact(Input);

        Require(Input, Input.Final.Value);

        return Task.FromResult(Accept(Input));
    }
}
