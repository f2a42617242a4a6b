/*
 * Turns groups of cached projects that share a string key into contact records and postal address
 * records. GetItemsAsync supplies every group from Cache.ByIds whose key is not blank.
 * ConvertItemAsync then yields one ContactPacket built from the key, followed by one
 * PostalAddressPacket per project in the group. Include_Contact and Include_ContactPostalAddress
 * each gate their own output, so either kind can be produced without the other.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Egnyte.Caching;
using UniversalMigrator.Connectivity.Egnyte;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Egnyte.Agents;

internal class ContactAgent : Agent<IGrouping<string, ProjectJson>, Include_Any>
{
    public required Include_Contact Include_Contact { protected get; init; }
    public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
    public required ProjectApiCache_ByCustomerName Cache { protected get; init; }

    /// <summary>
    /// Each address's Parent is built from id and parent_type, which ties the addresses to the
    /// contact frame yielded for the same group.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(IGrouping<string, ProjectJson> Input, QueryExtractorInputContext InputContext)
    {
        // here even if collection is empty, we still yield a single resultant
        var id = Input.Key ?? t.jy();
        var parent_type = MigrationDbContextTables.ContactPacket;


        if (Include_Contact.IsEnabled())
        {
            // The name parts come only from the group key. The whole group is serialized into
            // Source.Content, so the raw project data travels with the contact.
            ContactPacket.ParseName(Input.Key, out var kind, out var prefix, out var first_name, out var middle_name, out var last_name, out var suffix);

            yield return
                new Frame<ContactPacket>()
                {
                    Original =
                    {
                        Id = id,
                        Kind = kind,
                        Prefix = prefix,
                        FirstName = first_name,
                        MiddleName = middle_name,
                        LastName = last_name,
                        Suffix = suffix
                    },
                    Source =
                    {
                        Content = Serialize(Input)
                    }
                }
                    .Create();
        }

        // Parent is set even when Include_Contact is off, so addresses always reference the
        // contact id.
        if (Include_ContactPostalAddress.IsEnabled())
            foreach (var item in Input)
            {
                // Each project gives one address. Missing location fields fall back to t.jy()
                // rather than staying null.
                var address =
                    new Frame<PostalAddressPacket>()
                    {
                        Original =
                        {
                            Id = item.Id ?? t.jy(),
                            Subject = t.ks() + item.Id,
                            City = item.Location?.City ?? t.jy(),
                            Region = item.Location?.State ?? t.jy(),
                            PostalCode = item.Location?.PostalCode ?? t.jy(),
                            Country = item.Location?.Country ?? t.jy(),
                            Parent = PolymorphicIds.From(id, parent_type)
                        }
                    };

                yield return
                    PostalAddressPackets
                        .WithStreets(address, [item.Location?.StreetAddress1 ?? t.jy(), item.Location?.StreetAddress2 ?? t.jy()])
                        .CreateIfValid();
            }
    }

    protected override IAsyncEnumerable<IGrouping<string, ProjectJson>> GetItemsAsync(CancellationToken Token)
    {
        // Groups whose key fails IsNotBlank never reach ConvertItemAsync.
        return
            this.Cache
                .ByIds
                .Where(x => x.Key.IsNotBlank())
                .ToAsyncEnumerable();
    }
}
