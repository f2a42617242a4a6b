/*
 * Turns each cached matter-participant record into a single packet linking a matter to a contact
 * in a role. Records come straight from the injected cache. When the include flag is off, a record
 * yields nothing.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Prevail.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Prevail.Agents;

internal class MatterParticipatingContactAgent : Agent<MatterParticipatingContact, Include_Any>
{
    public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }
    public required MatterParticipatingContactCache Cache { protected get; init; }

    /// <summary>
    /// The record's own Id becomes the packet Id. The participant is typed as a contact packet, so
    /// the reference points at contacts rather than users, and the record's Type is passed through
    /// as the role.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterParticipatingContact Input, QueryExtractorInputContext InputContext)
    {
        string legacyPacketId = Input.Id;
        if (FlagOptions.IsEnabled(Include_MatterParticipatingContact))
        {
            Frame<MatterParticipatingEntityPacket> frame = new()
            {
                Original =
                {
                    Id = legacyPacketId,
                    Matter = { Id = Input.MatterId },
                    Participant =
                    {
                        Type = MigrationDbContextTables.ContactPacket,
                        Id = Input.ContactId,
                        Role = Input.Type
                    }
                }
            };

            yield return frame.Create();
        }
    }

    /// <summary>
    /// The cache is the whole item source, with no filtering or deduplication at this point.
    /// </summary>
    protected override IAsyncEnumerable<MatterParticipatingContact> GetItemsAsync(CancellationToken Token) => Cache;
}
