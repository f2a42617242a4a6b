using System.Collections.Immutable;
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ZalroRio.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ZalroRio.Agents;

/// <summary>
/// Emits one participant record per related company, with the role's reference code and label
/// resolved through two caches.
/// </summary>
internal class MatterRelatedCompanyAgent : Agent<MatterRelatedCompany, Include_Any>
{
    public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }
    public required MatterRelatedContactRoleCache RoleCache { protected get; init; }
    public required MatterRelatedCompanyRoleCache_ByMatterToTribunal MatterCache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterRelatedCompany Input, QueryExtractorInputContext InputContext)
    {
        //- Create the base frame if it has valid information. The row's id is its table's own, so
        //- the kind keeps it apart from the related contacts' links.
        var NewFrame = Frame.AggregateId(literal.MigrationDatabaseName, nameof(MatterRelatedCompany), $"{Input.Id}");
        if (Include_MatterParticipatingContact.IsEnabled(false))
        {
            //- Fetch the role id from the matter cache.
            //- Then convert that role ID to a Reference Code and subject.            
            var role = MatterCache.ByIds[Input.Id].FirstOrDefault()?.RoleId ?? 0L;

            // Defaults apply when no role is found, so every emitted record still carries a
            // reference code and label.
            var referenceCode = literal.Responsibility;
            var subject = literal.MatterResponsibility;

            var contactRole = RoleCache.ByIds[role].FirstOrDefault();

            if (contactRole is not null)
            {
                referenceCode = contactRole.ReferenceCode;
                // Both values are replaced together, so code and label always come from the same
                // role.
                subject = GetLanguageValue(contactRole.Subjects);
            }


            // Even a company row is recorded with the contact packet type and its ContactId as
            // participant.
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
