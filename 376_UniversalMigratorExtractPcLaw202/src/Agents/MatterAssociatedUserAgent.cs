/*
 * Converts matter-user associations into participating-entity packets. This happens only for rows
 * of Originator type, and only when the participating-user flag is on; any other row yields
 * nothing. Each packet links the user to the matter as originating attorney and carries the row's
 * percentage and status.
 */
namespace UniversalMigrator.Extract.PcLaw2021.Agents;

using Legacy;
using Include = UniversalMigrator.Agents.Include_Any;

using static UniversalMigrator.Agents.FlagOptions;
using static Legacy.MatterAssociatedUserType;
using static CustomFieldDefinitionPacketNames;
using static MigrationDbContextTables;
using static FrameExtensions;
using static Frame;
using static StringExtensions;

internal class MatterAssociatedUserAgent : Agent<MatterAssociatedUser, Include> {

    public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterAssociatedUser Input, QueryExtractorInputContext InputContext)  {

        // The id combines the matter packet name with the association's own Id, not the matter id
        // and role used by MatterAgent, so ids are unique per association row rather than per
        // role.
        var packetId = AggregateId(MatterPacket, $"{Input.Id}");

        if (Include_MatterParticipatingUser.IsEnabled() && Input.Type == MatterAssociatedUserType.Originator) {

            var packet = new MatterParticipatingEntityPacket {
                
                Status = GetPacketStatus(Input.Status),
                Id = packetId,
                Percentage = Input.Percent,
                Matter = {
                    Id = $"{Input.MatterId}"
                },
                Participant = {
                    Type = UserPacket,
                    Id = $"{Input.UserId}",
                    Role = OriginatingAttorney,
                },
            };
            
            yield return packet.CreateIfValid();
        }
        
    }
}
