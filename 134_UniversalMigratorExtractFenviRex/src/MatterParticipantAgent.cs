/*
 * Turns each matter relationship record into a matter participant frame, classing the participant
 * as a user or a contact. The role name comes from the relationship type cache, and a lookup by
 * contact id decides whether the participant is a user. Two candidate rows are built, one per
 * class, and each enabled row yields a MatterParticipatingEntityPacket with the same id, matter,
 * role and source content. Because the contact row requires the participant not to be a user, each
 * record yields at most one frame.
 */
using CYNOVIA.FenviRex;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.FenviRex.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.FenviRex.Agents;

class MatterParticipantAgent : Agent<RelationshipJson, Include_Any>
{
    public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }
    public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }

    public required RelationshipApiCache Cache { protected get; init; }
    public required RelationshipTypeApiCache RelationshipTypes { protected get; init; }
    public required UserApiCache_ByContactId ParticipantToUsers { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(RelationshipJson Input, QueryExtractorInputContext InputContext)
    {
        // This id is shared by whichever of the two rows below is emitted.
        var Id = Input.Id ?? Frame.RandomId();
        var Matter = $"{Input.Links?.Action}";
        var Participant = $"{Input.Links?.Participant}";
        // A missing participant type link, or one the type cache does not know, gives a random id
        // as the role in place of a display name.
        var ParticipantRole = RelationshipTypes.ById.TryGetValue(Input.Links?.ParticipantType)?.DisplayName ?? Frame.RandomId();
        var IsUser = IsParticipantUser(ParticipantToUsers, Input.Links?.Participant);

        // Example: a user participant with both options on enables only the first row; with the
        // user option off, the first row is off and the contact row stays off because IsUser is
        // true, so nothing is emitted.
        var Values = new[]
        {
            (Enabled: Include_MatterParticipatingUser.IsEnabled() ? IsUser : false, Participant, Type: MigrationDbContextTables.UserPacket, Role: ParticipantRole),
            (Enabled: Include_MatterParticipatingContact.IsEnabled() && !IsUser, Participant, Type: MigrationDbContextTables.ContactPacket, Role: ParticipantRole),
        };

        foreach (var (Enabled, Reference, Type, Role) in Values)
        {
            if (Enabled)
            {
                yield return new Frame<MatterParticipatingEntityPacket>
                {
                    Original =
                    {
                        Id = Id,
                        Matter = { Id = Matter },
                        Participant =
                        {
                            Type = Type,
                            Id = Reference,
                            Role = Role,
                        },
                        Created = { At = Input.CreatedTimestamp },
                        Updated = { At = Input.ModifiedTimestamp },
                    },
                    Source =
                    {
                        Content = Serialize(Input),
                    }
                }.Create();
            }
        }
    }

    protected override IAsyncEnumerable<RelationshipJson> GetItemsAsync(CancellationToken Token) => Cache;
}
