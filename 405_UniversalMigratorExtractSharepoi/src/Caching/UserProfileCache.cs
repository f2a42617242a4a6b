using System.Runtime.CompilerServices;

using UniversalMigrator.Agents;
using UniversalMigrator.Common.Sharepoint.Agents;
using UniversalMigrator.Connectivity.Sharepoint;

namespace UniversalMigrator.Common.Sharepoint.Caching;

/// <summary>
/// The profiles of the site's users by login name, read once through the default client. A user
/// without a profile (a group or a system account) is left out, so a lookup finds nothing for it.
/// </summary>
public class UserProfileCache : AsyncDictionary<string, UserProfileJson, (string LoginName, UserProfileJson Profile)>
{
	public required ApiClientInfoResults ApiClients { protected get; init; }

	public required UserCache Users { protected get; init; }

	protected override string GetId((string LoginName, UserProfileJson Profile) Input) => Input.LoginName;

	protected override UserProfileJson GetValue((string LoginName, UserProfileJson Profile) Input) => Input.Profile;

	protected override async IAsyncEnumerable<(string LoginName, UserProfileJson Profile)> GetValuesAsync()
	{
		if (ApiClients.DefaultClient is not { } ApiClient)
		{
			yield break;
		}

		await foreach (var (LoginName, Profile) in Users.Values.Where(x => x.LoginName.IsNotBlank()).ToAsyncEnumerable().Select(x => GetProfileAsync(ApiClient, x.LoginName)).MergeAsync(Proposed_Concurrency: () => AgentConcurrency.WebRequests).DefaultAwait())
		{
			if (Profile is not null)
			{
				yield return (LoginName, Profile);
			}
		}
	}

	private static async IAsyncEnumerable<(string LoginName, UserProfileJson? Profile)> GetProfileAsync(ApiClient ApiClient, string LoginName)
	{
		UserProfileJson? Profile = null;
		try
		{
			Profile = await ApiClient.Users.GetProfileAsync(LoginName).DefaultAwait();
		}
		catch (ApiException e)
		{
			// The service refuses the profile of a principal that has none; the user then keeps
			// the values of its own record.
			e.Ignore();
		}

		yield return (LoginName, Profile);
	}
}
