/*
 * Checks a messenger address packet by its contact link and its alias, in that order, before
 * accepting it.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Inject.Simulation.Agents;

internal class ContactMessengerAddressAgent : ContactAddressAgent<SocialAddressPacket, Include_ContactSocialAddress>
{
    protected override Task<string> InjectItemAsync(Frame<SocialAddressPacket> Input, ConcurrentInjectorAgent9Context Context)
    {
        RequireContact(Input);

        // For this packet type, the alias is the field that has to be filled in, rather than a
        // value field.
        Require(Input, Input.Final.Alias);

        return Task.FromResult(Accept(Input));
    }
}
