/*
 * Builds a map from each lookup id to an API client whose user has the matching user id.
 */
using System.Collections.Immutable;
using System.Linq;
using System.Linq.Expressions;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Lookups;
using UniversalMigrator.Connectivity.LeapDesktop;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.UserInfo;
using UniversalMigrator.Data.Tables;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Extract.LeapDesktop.Agents;

public class ApiClientLookup : UserApiClientLookup<UserInfo, ApiClient, string>
{
	/// <summary>
	/// For each entry, this takes the first client from the ByUsers groups whose key has that
	/// UserId. Users with no such client are left out, so ById can hold fewer entries than Users.
	/// </summary>
	protected override async Task InitializeAsync() =>
		base.ById = (
			from User in Users.Id_To_Value
			let ApiClient = ApiClients
				.ByUsers.Where(x => x.Key.UserId == User.Value)
				.SelectMany(x => x, (x, y) => y)
				.FirstOrDefault()
			where ApiClient != null
			select new { User, ApiClient })
				.ToImmutableDictionary(x => x.User.Key, x => x.ApiClient);
}
