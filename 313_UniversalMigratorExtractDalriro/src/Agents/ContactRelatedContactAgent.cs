/*
 * Turns one legacy contact-to-contact relationship record into relationship packets, one for each
 * role description that the two relationship-type caches resolve for it. Nothing is produced
 * unless the contact-related-contact include is enabled. When it is, each packet carries the same
 * status, parties, audit stamps and serialized source, and differs only in its role name and id.
 */
namespace UniversalMigrator.Extract.Dalriro.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Dalriro.Legacy;
using UniversalMigrator.Storage;

internal class ContactRelatedContactAgent : Agent<ContactRelatedContact, Include_Any>
{
    public required Include_ContactRelatedContact Include_ContactRelatedContact { protected get; init; }
    public required RelationshipTypes_1Cache Cache_1 { protected get; init; }
    public required RelationshipTypes_2Cache Cache_2 { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactRelatedContact Input, QueryExtractorInputContext InputContext)
    {
        var contactRelatedContactId = GetContactRelatedContactId(Input.Id);

        if (Include_ContactRelatedContact.IsEnabled())
        {
            // A deleted record is still emitted with Deleted status rather than skipped, and this
            // status is shared by every packet from the record.
            var status = Input.IsDeleted ? PacketStatus.Deleted : PacketStatus.Active;

            // Each cache is looked up with its own role id. A missing cache, missing entry or empty
            // description drops out, so zero, one or two packets may result.
            var roleNames = new[]
            {
                Cache_1.ById?.TryGetValue(Input.Role_Id_1, null)?.Description,
                Cache_2.ById?.TryGetValue(Input.Role_Id_2, null)?.Description
            }.WhereIsNotNullOrEmpty();

            foreach (var roleName in roleNames)
            {
                Frame<ContactRelatedEntityPacket> packetFrame = new()
                {
                    Original =
                    {
                        Status = status,
                        Id = Frame.AggregateId(contactRelatedContactId, roleName),
                        Parent =
                        {
                            Id = GetPartyId(Input.Party_Parent_Id),
                            Role = roleName ?? string.Empty
                        },
                        Child =
                        {
                            Id = GetPartyId(Input.Party_Child_Id),
                            Role = roleName ?? string.Empty
                        },
                        Created =
                        {
                            At = Input.Created_At.WithTimeZone(TargetTimeZone.Value),
                            By = PolymorphicIds.FromUser(GetUserId(Input.Created_By_Id)),
                        },
                        Updated =
                        {
                            At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value),
                            By = PolymorphicIds.FromUser(GetUserId(Input.Updated_By_Id))
                        }
                    },
                    Source =
                    {
                        Content = SerializeToString(Input)
                    },
                };

                yield return packetFrame.Create();
            }
        }
    }
}
