/*
 * Turns each legacy matter-related contact row into a participating-entity frame that links a
 * matter to a contact as a participant. The role's reference code and subject come from the role
 * cache, and fall back to the responsibility defaults when no cached role matches.
 */
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ZalroRio.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ZalroRio.Agents;

internal class MatterRelatedContactAgent : Agent<MatterRelatedContact, Include_Any>
{
    public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }
    public required MatterRelatedContactRoleCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterRelatedContact Input, QueryExtractorInputContext InputContext)
    {
        //- Create the base frame if it has valid information.
        var NewFrame = Frame.AggregateId(literal.MigrationDatabaseName, $"{Input.Id}");
        // With the include disabled, the method yields nothing for this row.
        if (Include_MatterParticipatingContact.IsEnabled(false))
        {
            var referenceCode = literal.Responsibility;
            var subject = literal.MatterResponsibility;

            // A missing role id becomes 0, which is looked up like any other key; if nothing is
            // cached under it, the defaults stay.
            var id = Input.RoleId ?? 0L;
            var value = Cache.ByIds[id].FirstOrDefault();

            if (value is not null)
            {
                referenceCode = value.ReferenceCode;
                subject = GetLanguageValue(value.Subjects);
            }

            yield return FrameExtensions.CreateIfValid(new Frame<MatterParticipatingEntityPacket>
            {
                Original =
                {
                    Id = NewFrame,
                    DisplayOrder = Input.DisplayOrder,
                    ReferenceCode = referenceCode,
                    Matter = { Id = $"{Input.MatterId}" },
                    Participant =
                    {
                        Id = $"{Input.ContactId}", Type = MigrationDbContextTables.ContactPacket, Role = subject,
                    },
                },
            });
        }
    }
}
