/*
 * Turns each matter-participating-contact row into one frame that links a matter to a contact
 * participant. The participant's role is the subject of the relationship type, looked up in the
 * shared MatterParticipantTypes cache. Row, matter and contact ids are rendered as strings.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Selrelin.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Selrelin.Agents;

/// <summary>
/// Extracts <see cref="MatterParticipatingContact"/> rows into <see cref="MatterParticipatingEntityPacket"/> frames.
/// </summary>
internal class MatterParticipatingContactAgent : Agent<MatterParticipatingContact, Include_MatterParticipatingContact>
{
    public required MatterParticipantTypeCache MatterParticipantTypes { protected get; init; }

    /// <inheritdoc/>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        MatterParticipatingContact Input, QueryExtractorInputContext InputContext)
    {
        // A relationship id missing from the cache gives a null subject, which goes through
        // Coalesce before it is used as the role, so the row is still emitted.
        string subject = (MatterParticipantTypes.ById.TryGetValue(Input.RelationshipId)?.Subject).Coalesce();

        yield return new Frame<MatterParticipatingEntityPacket>
        {
            Original =
            {
                Id = $"{Input.Id}",
                Matter = { Id = $"{Input.MatterId}" },
                Participant =
                {
                    Type = MigrationDbContextTables.ContactPacket,
                    Id = $"{Input.ContactId}",
                    Role = subject,
                },
            },
        }.Create();
    }
}
