/*
 * Maps each cached project participating user record to exactly one matter participant packet that
 * links a user to a matter, keeping the serialized input as the packet's source content. Items
 * come straight from the injected cache, and each conversion yields a single item.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Harvest.Agents;
using UniversalMigrator.Connectivity.Harvest;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Harvest.Agents;

internal class MatterParticipatingUserAgent: Agent<ProjectParticipatingUserJson, Include_MatterParticipatingUser> {
    public required JsonCache<ProjectParticipatingUserJson> Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ProjectParticipatingUserJson Input, QueryExtractorInputContext InputContext) {
        var MatterParticipatingUser_ = new Frame<MatterParticipatingEntityPacket> {

        };
        MatterParticipatingUser_.Original.Status = ActiveStatus(Input);
        MatterParticipatingUser_.Original.Id = $"{Input.Id}";
        // Only project managers get a role, the responsible attorney name; every other participant
        // gets an empty role string.
        var Role_ = Input.Is_Project_Manager ? CustomFieldDefinitionPacketNames.ResponsibleAttorney : "";
        // Interpolating a null project or user id yields an empty string rather than throwing, so
        // a missing link still produces a packet.
        MatterParticipatingUser_.Original.Matter.Id = $"{Input.Project?.Id}";
        MatterParticipatingUser_.Original.Participant.Type = MigrationDbContextTables.UserPacket;
        MatterParticipatingUser_.Original.Participant.Id = $"{Input.User?.Id}";
        MatterParticipatingUser_.Original.Participant.Role = Role_;
        MatterParticipatingUser_.Original.Created.At = Input.Created_At;
        MatterParticipatingUser_.Original.Updated.At = Input.Updated_At;
        MatterParticipatingUser_.Source.Content = Serialize(Input);
        yield return MatterParticipatingUser_.Create<MatterParticipatingEntityPacket>();

        yield break;
    }

    protected override IAsyncEnumerable<ProjectParticipatingUserJson> GetItemsAsync(CancellationToken Token) {
        return Cache;
    }
}
