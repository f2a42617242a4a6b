/*
 * Links contacts to matters: each Party streamed from PartyCache becomes one matter-participation
 * packet naming its contact as participant, when the include switch is on. The role text joins the
 * subject cached for PartyRoleId with the party's own free-text role name.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.LorraVex.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LorraVex.Agents;

internal class MatterParticipatingContactAgent : Agent<Party, Include_Any>
{
    public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }

    public required PartyCache Cache { protected get; init; }

    public required PartyRoleCache Roles { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Party Input, QueryExtractorInputContext InputContext)
    {
        var id = Input.Id ?? MagicString.Unknown;

        if (Include_MatterParticipatingContact.IsEnabled())
        {
            // An unknown PartyRoleId leaves the lookup null, so the subject becomes
            // MagicString.Unknown.
            var subject =
                Roles.ById.TryGetValue(Input.PartyRoleId)?.Subject
                ?? MagicString.Unknown;

            // A blank cached subject is replaced by the role name; otherwise the name is wrapped
            // in the parenthesis strings and appended by JoinSpace, e.g. subject Client and name
            // Lead give Client followed by the bracketed Lead.
            if (Input.PartyRoleName.IsNotBlank())
            {
                if (subject.IsBlank())
                {
                    subject = Input.PartyRoleName;
                }
                else
                {
                    subject = new[] { subject, $"{MagicString.StartParentheses}{Input.PartyRoleName}{MagicString.EndParentheses}" }.WhereIsNotBlank().JoinSpace();
                }
            }

            // Missing contact or matter ids fall back to MagicString.Unknown so the packet is
            // still emitted.
            var contactId = Input.ContactId ?? MagicString.Unknown;
            var matterId = Input.MatterId ?? MagicString.Unknown;

            var add = new Frame<MatterParticipatingEntityPacket>
            {
                Original =
                {
                    Id = id,
                    Matter = { Id = matterId },
                    Participant = { Type = MigrationDbContextTables.ContactPacket, Id = contactId, Role = subject },
                }
            };

            yield return add.WithMeta(Input).Create();
        }
    }

    /// <summary>
    /// Items come from the in-memory PartyCache rather than the base source, in whatever order
    /// Cache.Values enumerates.
    /// </summary>
    protected override IAsyncEnumerable<Party> GetItemsAsync(CancellationToken Token)
    {
        return Cache.Values.ToAsyncEnumerable();
    }
}
