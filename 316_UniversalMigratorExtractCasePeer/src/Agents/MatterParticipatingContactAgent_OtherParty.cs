/*
 * Builds three matter participant frames from each other-party row: the person as other party, the
 * attorney as opposition attorney and the firm as opposition attorney firm. Contact ids come
 * straight from the row with no cache lookup. The include flag gates all output.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.CasePeerDb.Legacy;

namespace UniversalMigrator.Extract.CasePeerDb.Agents;

internal class MatterParticipatingContactAgent_OtherParty
    : Agent<MatterParticipatingContact_OtherParty, Include_Any>
{
    public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterParticipatingContact_OtherParty Input, QueryExtractorInputContext InputContext)
    {
        if (Include_MatterParticipatingContact.IsEnabled() == false)
            yield break;

        // Order is person, attorney, firm, and each tuple becomes one frame attempt whether or not
        // its contact id is set.
        var ContactIds = new[]
        {
            (ContactId: Input.PersonContactId, Role: Person.OtherParty),
            (ContactId: Input.AttorneyContactId, Role: Person.OppositionAttorney),
            (ContactId: Input.FirmContactId, Role: Person.OppositionAttorneyFirm),
        };

        foreach (var (ContactId, Role) in ContactIds)
        {
            var Output = new Storage.Frame<Storage.MatterParticipatingEntityPacket>
            {
                Original =
                {
                    Id = Storage.Frame.AggregateId($"{Source_MatterParticipatingContact.OtherParty}", $"{Input.Id}", Role),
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
