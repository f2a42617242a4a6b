/*
 * Turns cached matter-to-contact relations into participant packets that name a contact on a
 * matter with a role. GetItemsAsync merges the cache into one entity per matter and contact pair
 * with its combined codes, and ConvertItemAsync emits one packet per code.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TimeMatters.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TimeMatters.Agents;

internal class MatterParticipatingContactAgent : Agent<RelatedEntity, Include_MatterParticipatingContact>
{
    public required MatterToContactRelatedEntityCache Cache { protected get; init; }
    public required RelatedEntityCodeCache CodeCache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        RelatedEntity Input,
        QueryExtractorInputContext InputContext)
    {
        // Each code yields its own packet, and the code is part of the aggregate id, so codes A
        // and B give two packets with different ids.
        foreach (string i in Input.RCode)
        {
            string? iLabel = i;
            // The role is the code's subject when the code cache knows the code; otherwise the raw
            // code is used as the role.
            if (CodeCache.ById.TryGetValue(i, out Code? code))
                iLabel = code.Subject;

            yield return new Frame<MatterParticipatingEntityPacket>
            {
                Original = new MatterParticipatingEntityPacket
                {
                    Id = Frame.AggregateId(Input.PrimaryId, Input.RelatedId, i),
                    Matter = { Id = Input.PrimaryId },
                    Participant =
                        { Type = MigrationDbContextTables.ContactPacket, Id = Input.RelatedId, Role = iLabel }
                }
            }.Create();
        }
    }

    protected override IAsyncEnumerable<RelatedEntity> GetItemsAsync(CancellationToken Token)
    {
        // Fallback code list for pairs with no non-blank codes, so every pair still yields a
        // packet.
        ImmutableArray<string> RCode2 = ["2"];

        // Rows sharing matter and contact merge their codes: rows with [A, ''] and [A, B] become
        // one entity with [A, B]. The list is built in full before it is exposed as an async
        // sequence.
        return Cache.Values
            .GroupBy(x => (x.PrimaryId, x.RelatedId))
            .Select(G => new { G, RCode1 = ImmutableArray.ToImmutableArray(G.SelectMany(x => x.RCode).WhereIsNotBlank().Distinct()) })
            .Select(a => new { a, RCode = !a.RCode1.IsEmpty ? a.RCode1 : RCode2 })
            .Select(a => new { a, V = new RelatedEntity { PrimaryId = a.a.G.Key.PrimaryId, RelatedId = a.a.G.Key.RelatedId, RCode = a.RCode, Field = null } })
            .Select(a => a.V)
            .Distinct()
            .ToList()
            .ToAsyncEnumerable();
    }
}
