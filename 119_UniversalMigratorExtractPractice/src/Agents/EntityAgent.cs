/*
 * Turns each legacy Entity record into one ContactPacket frame, or yields nothing when contact
 * extraction is switched off. The status comes from the deleted flag and the contact kind from the
 * entity kind. Timestamps are moved into the target time zone, and creator and updater user names
 * are resolved to user ids. The serialized input is kept as the frame's source content.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PracticeEvolve.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PracticeEvolve.Agents;

internal class EntityAgent : Agent<Entity, Include_Any>
{
    /// <summary>
    /// Gate for contact output; when it is not enabled, ConvertItemAsync completes without yielding
    /// anything for the entity.
    /// </summary>
    public required Include_Contact Include_Contact { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Entity Input, QueryExtractorInputContext InputContext)
    {
        string id = AgentExtensions.GetEntityId(Input.Id);

        if (Include_Contact.IsEnabled())
        {
            PacketStatus status = Input.IsDeleted ? PacketStatus.Deleted : PacketStatus.Active;
            
            // Company and Group both become Organization; any other kind, including enum values
            // not listed here, falls to Unknown.
            ContactPacketKind kind = Input.Kind switch
            {
                EntityKind.Person => ContactPacketKind.Person,
                EntityKind.Company or EntityKind.Group => ContactPacketKind.Organization,
                _ => ContactPacketKind.Unknown
            };

            // Persons and Unknown kinds take the nickname as full name; organizations replace it
            // with the company name, even when that is null.
            string? name = Input.NickName;
            
            if (kind == ContactPacketKind.Organization)
            {
                name = Input.CompanyName;
            }
            
            yield return new Frame<ContactPacket>()
            {
                Original =
                {
                    Status = status,
                    Id = id,
                    Kind = kind,
                    ReferenceCode = Input.ReferenceCode,
                    FullName = name,
                    Prefix = Input.Prefix,
                    FirstName = Input.FirstName,
                    MiddleName = Input.MiddleName,
                    LastName = Input.LastName,
                    Created =
                    {
                        At = Input.Created_At.WithTimeZone(TargetTimeZone.Value),
                        By = PolymorphicIds.FromUser(GetUserId_ByUserName(Input.Created_By_UserName))
                    },
                    Updated =
                    {
                        At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value),
                        By = PolymorphicIds.FromUser(GetUserId_ByUserName(Input.Updated_By_UserName))
                    }
                },
                Source =
                {
                    Content = this.SerializeToString(Input)
                }
            }.Create();
        }
    }
}
