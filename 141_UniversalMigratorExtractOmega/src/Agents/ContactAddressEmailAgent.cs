/*
 * Turns each legacy contact email row into an EmailAddressPacket tied to its owning contact. The
 * contact id is resolved from the row's address id through the contact cache keyed by address id.
 * The packet is yielded only while the email include switch is on, and it is built through
 * CreateIfValid.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Omega.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Omega.Agents;

internal class ContactAddressEmailAgent : Agent<ContactAddressEmail, Include_Any>
{
    public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
    public required ContactCache_ByAddressId ContactAddressPostalCache_ByAddressId { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync
        (ContactAddressEmail Input, QueryExtractorInputContext InputContext)
    {
        var Id = $"{Input.Id}";
        var ContactId = GetContactId_ByAddressId(Input.AddressId, this.ContactAddressPostalCache_ByAddressId);

        // The same subject text is parsed for the location and also kept unchanged as the packet
        // subject.
        var Kind = AddressPacketLocations.Parse(Input.Subject);

        if (this.Include_ContactEmailAddress.IsEnabled())
        {
            var Parent = new Frame<EmailAddressPacket>
            {
                Original =
                {
                    Id = Id,
                    Subject = Input.Subject,
                    Location = Kind,
                    Value = Input.EmailAddress,
                    Parent = PolymorphicIds.FromContact($"{ContactId}"),
                },
            }.CreateIfValid();
            yield return Parent;
        }

        await Task.CompletedTask;
    }
}
