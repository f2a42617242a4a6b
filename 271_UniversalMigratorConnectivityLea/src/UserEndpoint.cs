/*
 * Reads all users with one authenticated GET on the shard's API host, and picks one user from that
 * list as the current user.
 */
using System;
using System.Collections.Immutable;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.LeadDocket;

public class UserEndpoint
	: Endpoint<UserJson>, IGetAllEndpoint<UserJson>
{
	public async Task<UserJson> GetCurrentUserAsync(CancellationToken Token = default)
	{
		// Ranks each user by the smallest id among their permissions, then by user id, and takes
		// the first. For example, A with permissions 3 and 7 and B with permission 2 get ranks 3
		// and 2, so B is returned. The result is null when no users come back.
		return (await this.GetAllAsync(Token)
			.DefaultAwait())
			.EmptyIfNull()
			.Select(x => new { x, Role = x.Permissions.EmptyIfNull().Select(p => p.Id).AsNullable().Min() })
			.OrderBy(x => x.Role)
			.ThenBy(x => x.x.Id)
			.Select(x => x.x)
			.ToList()
			.FirstOrDefault();
	}

	public async Task<ImmutableArray<UserJson>?> GetAllAsync(CancellationToken Token = default)
	{
		var absoluteUri = this.ApiClient.Shard.ApiHost.AbsoluteUri("users");

		var builder = this.ApiClient.AuthenticatedBuilder.HttpGet()
			.Uri(absoluteUri);

		return await this.AcceptJsonAsync<ImmutableArray<UserJson>?>(this.ApiClient.DefaultSender, builder, Token)
			.DefaultAwait();
	}
}
