/*
 * Emits one related-entity packet linking two contacts for each legacy contact link whose two ends
 * differ, when the related-contact include toggle is enabled. Links are filtered before
 * conversion, and each remaining link becomes one parent and child pair of contact references.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ContactEase.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ContactEase.Agents;

internal class ContactRelatedContactAgent : Agent<ContactLink, Include_Any>
{
    public required Include_ContactRelatedContact Include_ContactRelatedContact { protected get; init; }

    protected override IAsyncEnumerable<UniversalMigrator.Extract.ContactEase.Legacy.ContactLink> GetItemsAsync(CancellationToken Token)
    {
        // Self-links are dropped here, so a link from a contact to itself never reaches
        // ConvertItemAsync.
        return base.GetItemsAsync(Token)
            .Where(x => x.Contact1Id != x.Contact2Id);
    }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactLink Input, QueryExtractorInputContext InputContext)
    {
        string contactLinkId = GetContactLinkId(Input.Id);

        string contactType = MigrationDbContextTables.ContactPacket;
        string contactId1 = GetContactId(Input.Contact1Id);
        string contactId2 = GetContactId(Input.Contact2Id);

        // Contact1 becomes the parent with the Group role and Contact2 the child with the
        // GroupMember role; swapping them would invert the relationship.
        if (Include_ContactRelatedContact.IsEnabled())
            yield return new Frame<ContactRelatedEntityPacket>
            {
                Original =
                {
                    Id = contactLinkId,
                    Parent =
                    {
                        Type = contactType,
                        Id = contactId1,
                        Role = ContactRelatedEntityPacketKind.Group,
                    },
                    Child =
                    {
                        Type = contactType,
                        Id = contactId2,
                        Role = ContactRelatedEntityPacketKind.GroupMember,
                    },
                },
            }.Create();
    }
}
