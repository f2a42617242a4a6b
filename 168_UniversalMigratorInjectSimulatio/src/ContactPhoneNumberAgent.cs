/*
 * Checks a phone number packet by its contact link and then by its number, with the extension
 * included.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Inject.Simulation.Agents;

internal class ContactPhoneNumberAgent : ContactAddressAgent<PhoneAddressPacket, Include_ContactPhoneNumber>
{
    protected override Task<string> InjectItemAsync(Frame<PhoneAddressPacket> Input, ConcurrentInjectorAgent9Context Context)
    {
        RequireContact(Input);

        // The number and the extension are combined first, so the check applies to the joined text
        // and not to the bare number.
        Require(Input, Input.Final.PhoneAndExtension());

        return Task.FromResult(Accept(Input));
    }
}
