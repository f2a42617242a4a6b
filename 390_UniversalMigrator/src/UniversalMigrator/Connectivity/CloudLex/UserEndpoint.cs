/*
 * Wraps three GET calls to the API host ApiHost1, each deserializing the JSON body straight into
 * its result type. Each call takes the shard from ApiClient and sends through its DefaultSender.
 */
using System.Collections.Immutable;
using System.Net.Http;
using System.Threading;

namespace UniversalMigrator.Connectivity.CloudLex;

public class UserEndpoint : Endpoint<UserJson>
{

	public async Task<UserJson?> GetCurrentUserAsync(CancellationToken Token = default)
		{
			var url = ApiClient.Shard!.ApiHost1.AbsoluteUri
				(
				 $@"/user/list"
				);
			var p = await GetJsonAsync<UserJson?>(ApiClient.DefaultSender, url, Token);
			return p;
		}

	public async Task<ImmutableDictionary<string, ImmutableArray<UserResponseJsonUser>?>?> GetByRoleAsync(CancellationToken Token = default)
		{
			var url = ApiClient.Shard!.ApiHost1.AbsoluteUri
				(
					$@"/user/getUserByRole"
				);
			// The response maps each string key to its own nullable array of users. Both the
			// dictionary and each array can be null.
			var p = await GetJsonAsync<ImmutableDictionary<string, ImmutableArray<UserResponseJsonUser>?>?>(ApiClient.DefaultSender, url, Token);
			return p;
		}

	public async Task<UserResponseJson?> GetAsync(CancellationToken Token = default)
		{
			// The request asks for page 1 with a limit of 99999 in a single call, so the full
			// filtered list is expected to arrive on one page. The other flags are sent as the
			// fixed value 1.
			var url = ApiClient.Shard!.ApiHost1.AbsoluteUri
				(
					$@"user/list",
				 [
					($@"page",$@"1"),
					($@"limit",$@"99999"),
					($@"org_id",$@"1"),
					($@"is_active",$@"1"),
					($@"enable_login",$@"1"),
					($@"param",$@"1")
				 ]
				);
			var p = await GetJsonAsync<UserResponseJson?>(ApiClient.DefaultSender, url, Token);
			return p;
		}

}
