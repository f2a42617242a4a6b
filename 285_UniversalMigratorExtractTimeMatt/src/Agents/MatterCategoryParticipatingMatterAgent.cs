/*
 * Turns cached matter-to-matter relations into matter-category participant packets. GetItemsAsync
 * groups the cache entries by primary and related id and merges their role codes into one
 * RelatedEntity per pair. ConvertItemAsync then yields one Child packet per role code, linking the
 * primary id as the matter category to the related matter.
 */
using System.Collections.Immutable;
using static System.StringExtensions_NullAndEmpty;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TimeMatters.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TimeMatters.Agents;

internal class MatterCategoryParticipatingMatterAgent : Agent<RelatedEntity, Include_Any>
{
    public required Include_MatterCategoryParticipatingMatter Include_MatterCategoryParticipatingMatter {
        get; init;
    }

    public required MatterToMatterRelatedEntityCache Cache {
        protected get; init;
    }

    public required RelatedEntityCodeCache CodeCache {
        protected get; init;
    }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(RelatedEntity Input, QueryExtractorInputContext InputContext)
    {
        foreach (var i in Input.RCode) {
            // The id combines the primary id, the related id and the code, so each role code of
            // the same pair gets its own id.
            var P_Id = Frame.AggregateId(Input.PrimaryId, Input.RelatedId, i);
            var P_Role = i;

            // This is checked for each code; when it is disabled, no packets are yielded.
            if (Include_MatterCategoryParticipatingMatter.IsEnabled()) {
                // The array has a single entry, so its Data value 2 becomes the text "2" in the
                // packet id.
                foreach (var (Kind, PId, Data) in new[] {
                    (MatterCategoryParticipatingEntityPacketKind.Child, Input.RelatedId, 2)
                }) {
                    yield return new Frame<MatterCategoryParticipatingEntityPacket> {
                        Original = {
                            Id             = Frame.AggregateId(P_Id, Kind, $"{Data}"),
                            MatterCategory = { Id = Input.PrimaryId },
                            Participant    = {
                                Type = MigrationDbContextTables.MatterPacket,
                                Id   = PId,
                                Kind = Kind,
                                Role = P_Role
                            }
                        }
                    }.CreateIfValid();
                }
            }
        }
    }

    protected override IAsyncEnumerable<RelatedEntity> GetItemsAsync(CancellationToken Token)
    {
        // This fallback is used when a group has no codes left after the blank ones are filtered
        // out.
        var RCode2 = ImmutableArray.Create(RelatedEntityCodeCategory.Child);

        // Two entries for pair (A,B) with codes "X" and "X" merge to RCode [X]. If all their codes
        // are blank, RCode becomes [Child].
        return Cache.Values
            .GroupBy(x => (x.PrimaryId, x.RelatedId))
            .Select(G => (G, RCode1: G.SelectMany(x => x.RCode)
                .WhereIsNotBlank().Distinct().ToImmutableArray()))
            .Select(a => (a, RCode: !a.RCode1.IsEmpty ? a.RCode1 : RCode2))
            .Select(a => (G: a, V: new RelatedEntity {
                PrimaryId = a.a.G.Key.PrimaryId,
                RelatedId = a.a.G.Key.RelatedId,
                RCode     = a.RCode,
                Field     = default
            }))
            .Select(a => a.V)
            .Distinct()
            .ToList().ToAsyncEnumerable();
    }
}
