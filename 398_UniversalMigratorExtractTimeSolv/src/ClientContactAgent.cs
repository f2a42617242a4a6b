/*
 * Turns each client record from the cached query into a contact packet and into links to up to two
 * contact categories, each part gated by its own include flag. Client status is mapped to a packet
 * status, and the client name is split into a kind and name parts before the contact packet is
 * built. The category and subcategory ids pass through their own id helpers. Blank ids are
 * dropped, and each remaining id yields one participant packet. GetItemsAsync returns the cache
 * query itself as the input stream.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.TimeSolv.Agents;
using UniversalMigrator.Connectivity.TimeSolv;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TimeSolv.Agents;

internal class ClientContactAgent : Agent<ClientJson, Include_Any>
{
    public required Include_Contact Include_Contact { protected get; init; }
    public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { protected get; init; }

    public required ClientApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ClientJson Input, QueryExtractorInputContext InputContext)
    {
        // This derived id serves as the contact packet id and as the participant id in the
        // category links.
        string ContactId = ClientContactId(Input.Id);

        if (FlagOptions.IsEnabled(Include_Contact))
        {
            // Only Inactive maps to Deleted. Active and any other status value map to Active.
            PacketStatus Status = Input.ClientStatus switch
            {
                ClientStatus.Active => PacketStatus.Active,
                ClientStatus.Inactive => PacketStatus.Deleted,
                _ => PacketStatus.Active,
            };
            // ParseName derives the contact kind and the separate name parts from the single
            // client name through out parameters.
            ContactPacket.ParseName(Input.ClientName, out ContactPacketKind packetKind, out string firstname, out string lastname, out string middlename, out string prefix, out string suffix);
            {
                Frame<ContactPacket> p = new();
                p.Original.Status = Status;
                p.Original.Id = ContactId;
                p.Original.Kind = packetKind;
                // The reference code comes from ClientId, while the packet id comes from Id
                // through ClientContactId.
                p.Original.ReferenceCode = Input.ClientId.Coalesce();
                p.Original.FullName = Input.ClientName.Coalesce();
                p.Original.Prefix = firstname;
                p.Original.FirstName = lastname;
                p.Original.MiddleName = middlename;
                p.Original.LastName = prefix;
                p.Original.Suffix = suffix;
                p.Original.Created.At = Input.OpenDate;
                p.Source.Content = Serialize(Input);
                yield return p.WithMeta(Input).Create();
            }
        }

        if (FlagOptions.IsEnabled(Include_ContactCategoryParticipatingContact))
        {
            // Blank ids are filtered out. A client with only a category yields one link, and a
            // client with neither yields none.
            List<string> CategoryIds = new string?[] { ClientCategory1Id(Input.ClientCategoryId), ClientCategory2Id(Input.ClientSubCategoryId) }.WhereIsNotBlank().ToList();
            foreach (string CategoryId in CategoryIds)
            {
                Frame<ContactCategoryParticipatingEntityPacket> p = new();
                // Combining the contact and category ids gives the category link and the
                // subcategory link distinct ids for the same client.
                p.Original.Id = Frame.AggregateId(ContactId, CategoryId);
                p.Original.ContactCategory.Id = CategoryId;
                p.Original.Participant.Type = MigrationDbContextTables.ContactPacket;
                p.Original.Participant.Id = ContactId;
                yield return p.CreateIfValid();
            }
        }
    }

    protected override IAsyncEnumerable<ClientJson> GetItemsAsync(CancellationToken Token) => Cache;
}
