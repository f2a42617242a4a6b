/*
 * Streams email address records from the injected query. When the email address flag is enabled,
 * it maps each record to an email address packet that keeps the serialized record and points to
 * its contact.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Valravik.Caching;
using UniversalMigrator.Connectivity.Valravik;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Valravik.Agents;

class ContactEmailAdressAgent : Agent<EmailAddressJson, Include_Any>
{
    public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }

    public required NameEmailAddressApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(EmailAddressJson Input, QueryExtractorInputContext InputContext)
    {
        // The record's own Id becomes the packet Id, and a missing Id ends conversion with a
        // FormatException.
        string contactId = Input.Id ?? throw new FormatException();

        if (FlagOptions.IsEnabled(Include_ContactEmailAddress))
        {
            // The email type is used twice, kept as the subject text and parsed into a location,
            // while the parent contact comes from NameId.
            Frame<EmailAddressPacket> item = new()
            {
                Original =
                {
                    Id = contactId,
                    Subject = Input.EmailType.Coalesce(),
                    Location = AddressPacketLocations.Parse(Input.EmailType),
                    Value = Input.Email.Coalesce(),
                    Parent = PolymorphicIds.FromContact(Input.NameId.Coalesce())
                },
                Source =
                {
                    Content = Serialize(Input)
                }
            };

            yield return (object)item.Create();
        }
    }

    protected override IAsyncEnumerable<EmailAddressJson> GetItemsAsync(CancellationToken Token) => Cache;
}
