using System.Runtime.CompilerServices;
using UniversalMigrator.Connectivity.DropBox;

namespace UniversalMigrator.Common.DropBox.Caching;

/// <summary>
/// The members of the team, read page by page; only a team admin sign-in can list them, so a
/// single-user sign-in yields none.
/// </summary>
public class TeamMemberApiQuery : ApiQuery<TeamMemberJson>
{
	protected override async IAsyncEnumerable<TeamMemberJson> GetValuesAsync(
		ApiClient ApiClient, CurrentAdminJson Scope, [EnumeratorCancellation] CancellationToken Token)
	{
		await foreach (var Value in ApiClient.TeamMembers.GetQueryAsync().WithCancellation(Token).DefaultAwait())
			yield return Value;
	}
}
