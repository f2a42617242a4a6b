using System.Runtime.CompilerServices;
using UniversalMigrator.Connectivity.DropBox;

namespace UniversalMigrator.Common.DropBox.Caching;

/// <summary>
/// The groups of the team, read page by page; only a team admin sign-in can list them, so a
/// single-user sign-in yields none.
/// </summary>
public class GroupApiQuery : ApiQuery<GroupJson>
{
	protected override async IAsyncEnumerable<GroupJson> GetValuesAsync(
		ApiClient ApiClient, CurrentAdminJson Scope, [EnumeratorCancellation] CancellationToken Token)
	{
		await foreach (var Value in ApiClient.Groups.GetQueryAsync().WithCancellation(Token).DefaultAwait())
			yield return Value;
	}
}
