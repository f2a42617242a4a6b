/*
 * Reads matter-participant records from the injected query and turns each into one packet that
 * links a matter to a user participant and that user's role. Nothing is produced for a record
 * unless the participant include option is enabled. GetItemsAsync supplies the records, and
 * ConvertItemAsync yields at most one packet for each.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Valravik.Caching;
using UniversalMigrator.Connectivity.Valravik;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Valravik.Agents;

internal class MatterParticipatingUserAgent : Agent<MatterParticipatingUserJson, Include_Any>
{
    public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }

    public required MatterParticipatingUserQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterParticipatingUserJson Input,
        QueryExtractorInputContext InputContext)
    {
        // The packet id comes from both the matter id and the staff assignment id, not from a
        // single field of the record.
        string packetId = Frame.AggregateId(Input.MatterId, Input.StaffAssignmentId);
        if (Include_MatterParticipatingUser.IsEnabled())
        {
            // Missing ids and a missing role become empty strings rather than null. The
            // participant type is fixed to the user packet table.
            Frame<MatterParticipatingEntityPacket> frame = new()
            {
                Original =
                {
                    Id = packetId,
                    Matter = { Id = Input.MatterId ?? "" },
                    Participant =
                    {
                        Type = MigrationDbContextTables.UserPacket,
                        Id = Input.StaffId ?? "",
                        Role = Input.StaffAssignment ?? ""
                    }
                },
                Source = { Content = Serialize(Input) }
            };
            yield return frame.CreateIfValid()!;
        }
    }

    /// <summary>
    /// Returns the query object itself as the item stream, so the token is not used here.
    /// </summary>
    protected override IAsyncEnumerable<MatterParticipatingUserJson> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
