/*
 * Turns cached contact groups into migration packets. For each group it can yield one group
 * contact packet, then one link packet per member that ties the group to that member's contact.
 * Each kind of output is yielded only when its own include flag is enabled. The group key built
 * from the group id is shared by the group packet and every member link, which is how they join.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.FirmCentral.ContactGroups.List;
using UniversalMigrator.Extract.FirmCentral.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.FirmCentral.Agents;

internal class ContactAgent_Group
    : Agent<ContactGroupJson, Include_Any>
{
    public required Include_Contact Include_Contact { protected get; init; }

    public required Include_ContactRelatedContact Include_ContactRelatedContact { protected get; init; }

    public required ContactGroupApiCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        ContactGroupJson Input,
        QueryExtractorInputContext InputContext)
    {
        // A null GroupId is turned into an empty string before sanitizing, so this key is always a
        // string. It is reused below as the link parent's Id.
        var PartyKey = FirmCentralHelpers.SafeFirmCentralId(Input.GroupId ?? "");
        var PartyTable = MigrationDbContextTables.ContactPacket;
        // The creation time and user come from the group's status-modified fields.
        if (Include_Contact.IsEnabled(false))
            yield return new Frame<ContactPacket>()
            {
                Original =
                {
                    Id = PartyKey,
                    Kind = ContactPacketKind.Group,
                    FullName = Input.GroupName,
                    Created =
                    {
                        At = Input.ClientGroupStatusModifiedDate,
                        By = PolymorphicIds.FromUser(FirmCentralHelpers.SafeFirmCentralId(Input.ClientGroupStatusModifiedBy?.UserGuid ?? "")),
                    },
                }
            }.Create();
        // This check does not depend on the one above, so member links can be yielded without the
        // group packet. Null Members yields no links.
        if (Include_ContactRelatedContact.IsEnabled(false))
            foreach (var Member in Input.Members.EmptyIfNull())
                yield return new Frame<ContactRelatedEntityPacket>()
                {
                    Original =
                    {
                        Id = Frame.AggregateId(PartyKey, "1", Member.Id),
                        Parent =
                        {
                            Type = PartyTable,
                            Id = PartyKey,
                            Kind = ContactRelatedEntityPacketKind.Group,
                        },
                        Child =
                        {
                            Type = MigrationDbContextTables.ContactPacket,
                            Id = FirmCentralHelpers.SafeFirmCentralId(Member.Id ?? ""),
                            Kind = ContactRelatedEntityPacketKind.GroupMember,
                        }
                    }
                }.Create();
    }

    /// <summary>
    /// The cache itself is returned as the sequence of groups to convert.
    /// </summary>
    protected override IAsyncEnumerable<ContactGroupJson> GetItemsAsync(
        CancellationToken Token) =>
        Cache;
}
