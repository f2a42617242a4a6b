/*
 * Turns each legacy matter participating contact into one packet that links a contact to a matter
 * under a role, or into nothing when the include switch is off. The matter id comes from the
 * fixed-matter-id cache and the role from the relationship-type cache, both set at construction.
 * The raw input is serialized into the packet's source, so the legacy row travels with the mapped
 * fields.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Omega.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Omega.Agents;

internal class MatterParticipatingContactAgent
    : Agent<MatterParticipatingContact, Include_Any>
{
    public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }
    public required UserCache_ByFixedMatterId MatterLookupCache { protected get; init; }
    public required MatterRelationshipTypeCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterParticipatingContact Input, QueryExtractorInputContext InputContext)
    {
        var contactPacketId = Frame.PrefixId(MigrationDbContextTables.ContactPacket, $"{Input.Id}");

        // The matter id is resolved before the include check, so this lookup runs even when the
        // switch is off.
        var matterId = GetMatterId_ByFixedMatterId(Input.FixedMatterId, MatterLookupCache);

        if (Include_MatterParticipatingContact.IsEnabled(false))
        {
            // Starts as a freshly generated id and is replaced by the Subject of the first
            // relationship type under Input.RelationshipId, if one exists.
            var partyRole = NewId.NextString();

            var relationship = Cache.ByIds[Input.RelationshipId].FirstOrDefault();
            if (relationship != null)
                partyRole = relationship.Subject;

            var member = new Frame<MatterParticipatingEntityPacket>()
            {
                Original =
                {
                    Id = contactPacketId,
                    ReferenceCode = Input.ReferenceCode,
                    Matter = { Id = matterId },
                    Participant =
                    {
                        Type = MigrationDbContextTables.ContactPacket,
                        Id = $"{Input.ContactId}",
                        Role = partyRole
                    }
                }
            };

            member.Source.Content = SerializeToString(Input);
            yield return member.CreateIfValid()!;
        }

    }
}
