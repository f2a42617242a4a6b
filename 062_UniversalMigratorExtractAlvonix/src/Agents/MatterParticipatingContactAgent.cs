/*
 * Emits one participation packet for each matter participant row, linking a matter to a contact
 * under a role looked up in the shared role cache.
 */
using System.Collections.Frozen;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text.Json.Nodes;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Alvonix.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Alvonix.Agents;

internal class MatterParticipatingContactAgent : Agent<MatterParticipant, Include_MatterParticipatingContact>
{
    public required ContactRoleCache ContactRoles { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterParticipant Input, QueryExtractorInputContext InputContext)
    {
        // A role id missing from the cache, or an entry with no subject, leaves role null, so the
        // packet falls back to MemberRole.Other.
        var role = ContactRoles.ById.TryGetValue(Input.RoleId)?.Subject;


        yield return new MatterParticipatingEntityPacket()
        {

            Id = Frame.AggregateId($"{Input.MatterId}", $"{Input.ContactId}", $"{Input.RoleId}"),

            Matter = { Id = $"{Input.MatterId}" },
            Participant = 
            { 
                Type = MigrationDbContextTables.ContactPacket,
                Id = $"{Input.ContactId}",
                Role = role ?? MemberRole.Other,
            },
        }.Create();

    }
}
