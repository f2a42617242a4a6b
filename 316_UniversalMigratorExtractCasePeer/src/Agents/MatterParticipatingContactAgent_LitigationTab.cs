/*
 * Builds four candidate matter participant frames from each litigation-tab row, one each for the
 * court, judge, clerk and mediator slots. The row's four reference ids are resolved to contact ids
 * through the four reference caches below. Each frame then takes the matter id, the resolved
 * contact, the role and the row's created and updated times. No frame is produced for any row
 * while the matter participating contact include is off.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.CasePeerDb.Legacy;

namespace UniversalMigrator.Extract.CasePeerDb.Agents;

internal class MatterParticipatingContactAgent_LitigationTab
    : Agent<MatterParticipatingContact_LitigationTab, Include_Any>
{
    public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }

    /// <summary>
    /// Maps court reference ids to their contact records; the judge, clerk and mediator caches are
    /// read the same way.
    /// </summary>
    public required CourtHouseContactReferenceCache CourtHouseReferences { protected get; init; }

    public required JudgeContactReferenceCache JudgeReferences { protected get; init; }

    public required ClerkContactReferenceCache ClerkReferences { protected get; init; }

    public required MediatorContactReferenceCache MediatorReferences { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterParticipatingContact_LitigationTab Input, QueryExtractorInputContext InputContext)
    {
        // Checked before any cache lookup, so a disabled include skips every read and leaves this
        // row with an empty sequence.
        if (Include_MatterParticipatingContact.IsEnabled() == false)
            yield break;

        // A reference id not found in its cache gives a null ContactId through the
        // null-conditional access, but the slot stays, so the array always has four entries in
        // court, judge, clerk, mediator order.
        var ContactIds = new[]
        {
            (ContactId: CourtHouseReferences.ById.TryGetValue(Input.CourtHouse_ContactReferenceId, null)?.ContactId, Role: Storage.CustomFieldDefinitionPacketNames.Court),

            (ContactId: JudgeReferences.ById.TryGetValue(Input.Judge_ContactReferenceId, null)?.ContactId, Role: Storage.CustomFieldDefinitionPacketNames.Judge),

            (ContactId: ClerkReferences.ById.TryGetValue(Input.Clerk_ContactReferenceId, null)?.ContactId, Role: Storage.CustomFieldDefinitionPacketNames.Clerk),

            (ContactId: MediatorReferences.ById.TryGetValue(Input.Mediator_ContactReferenceId, null)?.ContactId, Role: Storage.CustomFieldDefinitionPacketNames.Mediator),
        };

        foreach (var (ContactId, Role) in ContactIds)
        {
            var Output = new Storage.Frame<Storage.MatterParticipatingEntityPacket>
            {
                Original =
                {
                    Id = Storage.Frame.AggregateId($"{Source_MatterParticipatingContact.LitigationTab}", $"{Input.Id}", Role),
                    Matter = { Id = $"{Input.MatterId}" },
                    Participant =
                    {
                        Type = Storage.MigrationDbContextTables.ContactPacket,
                        Id = $"{ContactId}",
                        Role = Role,
                    },
                    Created = { At = Input.Created_At },
                    Updated = { At = Input.Updated_At },
                }
            }.CreateIfValid();

            yield return Output;
        }
    }
}
