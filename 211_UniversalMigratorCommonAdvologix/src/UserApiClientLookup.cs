/*
 * Maps each user key to the first API client whose user Id matches that user's value; users with
 * no matching client are left out of ById.
 */
namespace UniversalMigrator.Common.Advologix.Agents;

using Connectivity.Advologix;
using System.Collections.Immutable;
using System.Linq;
using Storage.InMemory;
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.Advologix.Json;

public class UserApiClientLookup : UniversalMigrator.Agents.Lookups.UserApiClientLookup<UserJson, ApiClient, string>
{
	protected override async Task InitializeAsync()
	{
		// SelectMany flattens the clients of every matching ByUsers entry, and FirstOrDefault
		// keeps only the first one.
		base.ById = this.Users.Id_To_Value.Select( User => new { User, ApiClient = ApiClients.ByUsers
			.Where( y => y.Key.Id == User.Value )
			.SelectMany( y => y, ( y, z ) => z ).FirstOrDefault() } )
			.Where( x => x.ApiClient is not null )
			.Select( x => new { x.User.Key, x.ApiClient } )
			.ToImmutableDictionary( x => x.Key, x => x.ApiClient );
	}
}
