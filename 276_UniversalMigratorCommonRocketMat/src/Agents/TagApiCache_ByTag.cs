/*
 * Indexes cached tags by name using a case-insensitive invariant comparer, so "Urgent" and
 * "urgent" share one key.
 */
using UniversalMigrator.Connectivity.RocketMatter;

namespace UniversalMigrator.Common.RocketMatter.Agents;

public class TagApiCache_ByTag : AsyncLookup<string, TagJson, TagJson>.FromQuery<TagApiCache>
{
    protected override string GetId(TagJson Input) => Input.Name;

    protected override IEqualityComparer<string> GetIdsComparer() => StringComparer.InvariantCultureIgnoreCase;
}
