/*
 * Converts one legacy contact e-mail row into an e-mail address packet attached to its contact,
 * when that output is enabled.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.BelriNix.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.BelriNix.Agents;

internal class ContactEmailAddressAgent
    : Agent<ContactEmailAddress, Include_Any>
{
    public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactEmailAddress Input, QueryExtractorInputContext InputContext)
    {
        var Id = Input.Id ?? Ids.NewGuid;

        if (Include_ContactEmailAddress.IsEnabled())
        {
            // A blank label is filtered out before joining, so the subject never carries a blank
            // entry.
            var Subject = new[] { Input.Label }.WhereIsNotBlank().JoinSeparator(Separator.Comma);

            var EmailFrame = new Frame<EmailAddressPacket>();
            EmailFrame.Original.Status = GetPacketStatus(Input.Status);
            EmailFrame.Original.Id = Id;
            EmailFrame.Original.DisplayOrder = Input.DisplayOrder;
            EmailFrame.Original.Subject = Subject;
            EmailFrame.Original.Value = Input.Value;
            // The parent is the owning contact's id, which ties this address to the contact packet
            // built for that contact.
            EmailFrame.Original.Parent = PolymorphicIds.FromContact(Input.ContactId);
            yield return EmailFrame.Create();
        }
    }
}
