/*
 * Builds ById by mapping each user id to the first API client whose LoginId equals that user's
 * value.
 */
using System.Collections.Immutable;
using System.Linq;
using MailChimp.Net.Models;
using UniversalMigrator.Agents.Lookups;
using UniversalMigrator.Connectivity.MailChimp;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Common.MailChimp.Agents;

public class UserApiClientLookup : UniversalMigrator.Agents.Lookups.UserApiClientLookup<ApiInfo, ApiClient, string>
{
	protected override async Task InitializeAsync()
	{
		// SelectMany flattens the clients of matching ByUsers groups, and FirstOrDefault takes the
		// first; users with no match are left out.
		ById = Users.Id_To_Value.Select(User =>
			new
			{
				User,
				ApiClient = ApiClients.ByUsers
					.Where(y => y.Key.LoginId == User.Value)
					.SelectMany(y => y, (y, z) => z)
					.FirstOrDefault()
			})
			.Where(x => x.ApiClient != null)
			.Select(x => new {x.User.Key, x.ApiClient})
			.ToImmutableDictionary(x => x.Key, x => x.ApiClient);
	}
}
