/*
 * Converts one matter–contact link into a participating-entity packet that ties the matter to a
 * contact packet with a looked-up role. The base include type is Include_Any, so the real on/off
 * switch is the separately injected Include_MatterParticipatingContact, which is checked for each
 * item. When that switch is off, the item yields nothing.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract.PcLaw2021.Legacy;
namespace UniversalMigrator.Extract.PcLaw2021.Agents;

internal class MatterParticipatingContactAgent : Agent<MatterParticipatingContact, 
    Include_Any>
{
    /// <summary>
    /// Required init-only dependency whose getter is protected, so only this class and its
    /// subclasses can read it.
    /// </summary>
    public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }

    public required ContactRoleCache Roles { protected get; init; }

    protected override async IAsyncEnumerable<object?> ConvertItemAsync(MatterParticipatingContact Input, 
        QueryExtractorInputContext InputContext)
    {
        // The link's own Id becomes the packet's aggregate id. The matter and contact ids are
        // referenced separately below.
        var packetId = $"{Input.Id}";
        if (Include_MatterParticipatingContact.IsEnabled())
        {
            // The lookup result is read through ?., so a ContactRoleId missing from the cache
            // gives a null role instead of throwing. That null then reaches Coalesce.
            var role = Roles.ById.TryGetValue(Input.ContactRoleId)?.Subject;
            yield return new Frame<MatterParticipatingEntityPacket>
                    {
                        Original =
                        {
                            Status = GetPacketStatus(Input.Status),
                            Id = Frame.AggregateId(packetId),
                            Matter = { Id = $"{Input.MatterId}" },
                            Participant =
                            {
                                Type = MigrationDbContextTables.ContactPacket,
                                Id = $"{Input.ContactId}",
                                Role = role.Coalesce()
                            }
                        }
                    }
                .CreateIfValid();
        }
    }
}
