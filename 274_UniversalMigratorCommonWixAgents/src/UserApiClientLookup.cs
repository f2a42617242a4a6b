/*
 * Maps each user identifier to an API client found through the clients' by-user groups.
 */
namespace UniversalMigrator.Common.Wix.Agents;

using System.Collections.Immutable;
using UniversalMigrator.Agents.Lookups;
using UniversalMigrator.Connectivity.Wix;
using UniversalMigrator.Storage.InMemory;

public class UserApiClientLookup : UserApiClientLookup<UserJson, ApiClient, string>
{
	/// <summary>
	/// Users with no matching group, or an empty one, are left out of ById; with several matches
	/// the first client is used.
	/// </summary>
	protected override async Task InitializeAsync() =>
		ById =
			(from User in Users.Id_To_Value
			let ApiClient =
				(from ApiClientUser in ApiClients.ByUsers
				where (ApiClientUser.Key.Id == User.Value)
				from ApiClientValue in ApiClientUser
				select ApiClientValue).FirstOrDefault()
			where ApiClient is not null
			select new
			{
				Id = User.Key,
				ApiClient
			}).ToImmutableDictionary(x => x.Id, x => x.ApiClient);
}
