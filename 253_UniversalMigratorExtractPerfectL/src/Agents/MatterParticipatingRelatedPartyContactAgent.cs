/*
 * Converts each matter-to-related-party-contact row into one matter participation packet whose
 * participant is that contact, labelled with a role. A row without an id gets a generated one, and
 * the include switch can suppress all output.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extensions;
using UniversalMigrator.Extract.PerfectLaw.Agents;
using UniversalMigrator.Extract.PerfectLaw.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PerfectLaw.Agents;

class MatterParticipatingRelatedPartyContactAgent
    : Agent<MatterParticipatingRelatedPartyContact, Include_Any>
{
    public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }
    public required RelatedPartyRoleCache              Roles                              { protected get; init; }

    protected override async IAsyncEnumerable<object?> ConvertItemAsync(MatterParticipatingRelatedPartyContact Input, QueryExtractorInputContext InputContext)
    {
        // Only a null Id falls through to Frame.NewId, and any other value is kept as the packet
        // id.
        string Id = Input.Id ?? Frame.NewId();
        
        if (Include_MatterParticipatingContact.IsEnabled() is false) yield break;

        string MatterId             = GetMatterId(Input.ClientCode, Input.MatterCode);
        string ParticipantContactId = GetRelatedPartyContactId(Input.RelatedPartyContactId);
        // The cached role Subject comes first, with RelatedPartyRoleId as the fallback when the
        // cache lookup yields null.
        string TypeOfRelation       = new[] { Roles.ById.TryGetValue(Input.RelatedPartyRoleId, null)?.Subject, Input.RelatedPartyRoleId }.WhereIsNotBlank().Coalesce();

        // The participant points at the contact packet table. The matter-category agent points at
        // matter packets instead and sets no Kind here.
        yield return new Frame<MatterParticipatingEntityPacket>
        {
            Original =
            {
                Id          = Id,
                Matter      = { Id   = MatterId },
                Participant =
                {
                    Type = MigrationDbContextTables.ContactPacket,
                    Id   = ParticipantContactId,
                    Role = TypeOfRelation,
                },
            },
        }.CreateIfValid();
    }
}
