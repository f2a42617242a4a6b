/*
 * Caches the team members as an immutable array. The value is read by running the query into a
 * list and spreading that list into the array, and the default value is an empty array.
 */
using UniversalMigrator.Connectivity.DropBox;

namespace UniversalMigrator.Common.DropBox.Caching;

/// <summary>
/// The team members, read once.
/// </summary>
public class TeamMemberApiCache : AsyncValue<ImmutableArray<TeamMemberJson>>.FromQuery<TeamMemberApiQuery>
{
	protected override ImmutableArray<TeamMemberJson> GetDefaultValue() => [];

	protected override async Task<ImmutableArray<TeamMemberJson>> GetValueAsync() => [.. await Query.ToListAsync().DefaultAwait()];
}
